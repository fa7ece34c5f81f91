/*
 * Picks and shows short spoken combat lines ("barks") for characters in a battle. Start builds
 * each bark table once; a table is a list of six lists laid out in BarkTypeEnum order, where the
 * critical list is indexed straight by weapon damage type and every other list holds two generic
 * lines followed by one line per damage type. The reaction methods choose a table from the
 * speaker's container, a list from the attack outcome, and an index either at random from the
 * generic pair or from the damage type. They then start the bark manager's AttemptToDisplayBark
 * coroutine at the speaker's floating-text origin. An index outside a list gives null, and a null
 * table or null line means nothing is shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lives on a scene object and is driven by BattleControlScript. It keeps no per-attack state apart
/// from the shared thisQueryBarkList field, which each reaction call overwrites.
/// </summary>
public class BattleDialogueScript : MonoBehaviour 
{
    /// <summary>
    /// Must be assigned before any display method runs, because every bark is routed through
    /// battleControlScript.uiManagerScript.barkManager. A missing reference here fails at the first
    /// shown bark rather than at startup.
    /// </summary>
    public BattleControlScript battleControlScript;
    /// <summary>
    /// Values are cast to int and used as indices into a bark table, so they must stay in the same
    /// order as the Add calls in each Initialise method. Reordering members here without reordering
    /// those calls would make characters say lines meant for another situation.
    /// </summary>
    public enum BarkTypeEnum

    {
        /// <summary>
        /// Index 0 is the only list with three entries, one per damage type, and it is indexed by
        /// the raw weapon damage type with no generic pair in front.
        /// </summary>
        DefenderCriticalHit = 0,
        /// <summary>
        /// Indices 1 to 5 each point at a five-entry list: positions 0 and 1 are generic, and
        /// positions 2, 3 and 4 match damage types 0, 1 and 2.
        /// </summary>
        DefenderRegularHitHealthy,
        DefenderRegularHitLowHealth,
        DefenderMissReaction,
        AttackerHitReaction,
        AttackerMissReaction
    } // End of enum BarkTypeEnum

    public List<string> threats;

    /// <summary>
    /// Shared critical lines are added in this order (blunt, bladed, firearm) as the index-0 list
    /// of every table. The damage-type value therefore picks among them directly, so type 0 gives
    /// the first, type 2 the third, and any other value finds no line.
    /// </summary>
    private string criticalBlunt = "Ugh... shit... this guy\nhits like a train.";
    private string criticalBladed = "Shit, I'm cut bad.";
    private string criticalFirearm = "Shit, that one penetrated my armour";

    /// <summary>
    /// The two generic fields fill positions 0 and 1 of a low-health list when a table reuses them,
    /// and the three weapon fields fill positions 2 to 4. Several tables share these strings, so
    /// editing one changes that line for every character that reuses it.
    /// </summary>
    private string defenderGenericLowHealthHitReaction1 = "Can't... take much more of this...";
    private string defenderGenericLowHealthHitReaction2 = "Argh! My pancreas!";
    private string defenderLowHealthHitReactionBlunt = "Ugh! Think you cracked a rib.";
    private string defenderLowHealthHitReactionBladed = "Damnit! You cut me!";
    private string defenderLowHealthHitReactionFirearm = "Hmmp... That hit something important...";

    /// <summary>
    /// Same slot convention as the low-health group: generic lines go to positions 0 and 1, weapon
    /// lines to 2 to 4 of the healthy-hit list.
    /// </summary>
    private string defenderGenericHealthyHitReaction1 = "Heh. That supposed to hurt, right?";
    private string defenderGenericHealthyHitReaction2 = "That's not going to stop me";
    private string defenderHealthyHitReactionBlunt = "Try harder, pally.";
    private string defenderHealthyHitReactionBladed = "Think a little cut's going to stop me?";
    private string defenderHealthyHitReactionFirearm = "You're gunna pay for that!";

    /// <summary>
    /// Reused as entries in the defender-miss list (table index 3) of several characters, in the
    /// same generic-then-weapon slot order.
    /// </summary>
    private string defenderMissReactionGeneric1 = "This is fucking hilarious...";
    private string defenderMissReactionGeneric2 = "Try again. I'll stand still this time.";
    private string defenderMissReactionBlunt = "I'm standing right here!";
    private string defenderMissReactionBladed = "Want me to show you how to use that thing?";
    private string defenderMissReactionFirearm = "Try aiming, asshole.";

    /// <summary>
    /// Reused in the attacker-hit list (table index 4). A damage type of 2 plus the offset 2 lands
    /// on position 4, the firearm slot.
    /// </summary>
    private string attackerGenericHitBark1 = "You're gonna die here.";
    private string attackerGenericHitBark2 = "Didn't like that, did you?";
    private string attackerHitBlunt = "Aww, did that hurt?";
    private string attackerHitBladed = "You're bleeding, asshole.";
    private string attackerHitFirearm = "Didn't like that, did you?";

    /// <summary>
    /// Reused in the attacker-miss list (table index 5), again with two generic slots ahead of the
    /// blunt, bladed and firearm slots.
    /// </summary>
    private string attackerGenericMissBark1 = "You aren't going to be as lucky next time.";
    private string attackerGenericMissBark2 = "You're living on borrowed time.";
    private string attackerMissBlunt = "Damnit, can't land a hit. They're too damn fast.";
    private string attackerMissBladed = "Stand still. I wanna cut you.";
    private string attackerMissFirearm = "Stop moving shithead.";


  

    public List<List <string>> critialHitReactions;
    public List<List <string>> hitReactionsHurt;
    public List<List <string>> hitReactionsHealthy;
    public List<string> hitReactionsDefiant;
    public List<string> missReactionsMelee;
    public List<string> missReactionsRanged;

    /// <summary>
    /// Holds one list of flee lines per gang, indexed by gang number 0, 1 and 2 in the order
    /// InitialiseFleeStartStrings adds them. Unlike the bark tables, the inner lists differ in
    /// length.
    /// </summary>
    public List<List<string>> fleeStartDialogue;

    /// <summary>
    /// Scratch field overwritten at the start of each reaction call. Both GetDefenderHitReaction
    /// and GetAttackerHitReaction write it, so after a call it holds whichever table was fetched
    /// last.
    /// </summary>
    public List<List<string>> thisQueryBarkList;

    /// <summary>
    /// Enemy tables, chosen by gang number in GetRelevantBarkList (0, 1, then any other value).
    /// Each stays null until InitialiseBarks has run.
    /// </summary>
    public List<List<string>> mafiaBarks;
	public List<List<string>> churcherBarks;
	public List<List<string>> survivalistBarks;

    /// <summary>
    /// Tables for player-side characters. samBarks is returned for the container flagged as the
    /// player character; the rest are matched to contractorID values 0 to 5.
    /// </summary>
    public List<List<string>> samBarks;
    public List<List<string>> elenaBarks;
    public List<List<string>> emiliaBarks;
    public List<List<string>> rayBarks;
    public List<List<string>> arcadiBarks;
    public List<List<string>> edgarBarks;
    public List<List<string>> caiaBarks;


    /// <summary>
    /// Unity calls Start once before this component's first Update. A reaction requested before
    /// then finds a null table field, which the callers treat as "no bark".
    /// </summary>
    void Start() 
	{
		InitialiseBarks();
	}	
		
	/// <summary>
    /// To be called by BattleControlScript
    /// </summary>
    public void GetDefenderHitReaction (CharacterContainer attackerContainerIn, CharacterContainer defenderContainerIn, float delayIn, Vector3 tilePhysicalPosIn, bool isCriticalIn, bool isMissIn, int weaponDamageTypeIn, float predictedHealthPercentIn, int attackDistanceIn)
    {
        // Only the defender container is checked for null. The attacker container and tile
        // position are accepted but not read in this method.
        if (defenderContainerIn != null)
        {
            // Returns null for temporary characters, unmatched contractor IDs, or tables that are
            // not built yet, and the whole reaction is then skipped.
            thisQueryBarkList = GetRelevantBarkList(defenderContainerIn);
            if (thisQueryBarkList != null)
            {
                string thisBark = String.Empty;
                // The branches are ordered by priority: a critical hit wins over a miss, a miss
                // wins over the long-range case, and only an ordinary close hit looks at predicted
                // health. For example, a critical flagged together with a miss still draws from
                // the critical list.
                if (isCriticalIn)
                {
                    // The damage type is used as the index with no offset, since the critical list
                    // has no generic pair. Type 1 gives the second entry, while type 3 or a
                    // negative type returns null, so no bark is shown.
                    thisBark = ReturnStringAtPassedPosition(thisQueryBarkList[(int)BarkTypeEnum.DefenderCriticalHit], weaponDamageTypeIn);
                }
                else if (isMissIn)
                {
                    // UseGenericBark is a coin flip, so about half of the misses use one of the
                    // two generic lines and the rest use the weapon-specific line.
                    if (UseGenericBark())
                    {
                        // Random.Range with int arguments excludes the upper bound, so this yields
                        // 0 or 1 and always lands on one of the two generic slots.
                        thisBark = ReturnStringAtPassedPosition(thisQueryBarkList[(int)BarkTypeEnum.DefenderMissReaction], UnityEngine.Random.Range(0,2));
                    }
                    else
                    {
                        // The offset of 2 skips the generic pair. With damage type 1 the index is
                        // 3, the bladed slot of a five-entry list; a damage type of 3 or above
                        // gives index 5 or more, which returns null.
                        thisBark = ReturnStringAtPassedPosition(thisQueryBarkList[(int)BarkTypeEnum.DefenderMissReaction], weaponDamageTypeIn+2);
                    }                 
                }
                else if (attackDistanceIn > 10)
                {
                    // Any hit over a distance greater than 10 gets this fixed line whatever the
                    // character or health. A distance of exactly 10 still falls through to the
                    // health-based branch.
                    thisBark = "Damn... what a shot.";
                }
                else 
                {
                    // The threshold is strict: a predicted 0.39 uses the low-health list (table
                    // index 2), while exactly 0.4 or more uses the healthy list (index 1). The
                    // value is compared as a fraction, so a caller passing a 0–100 percentage
                    // would almost always get the healthy list.
                    if ( predictedHealthPercentIn < 0.4f)
                    {
                        if (UseGenericBark())
                        {
                            // Same 0-or-1 generic pick as for misses, applied to the low-health
                            // list.
                            thisBark = ReturnStringAtPassedPosition(thisQueryBarkList[(int)BarkTypeEnum.DefenderRegularHitLowHealth], UnityEngine.Random.Range(0,2));
                        }
                        else
                        {
                            // Weapon-specific low-health line: damage types 0, 1 and 2 map to
                            // positions 2, 3 and 4.
                            thisBark = ReturnStringAtPassedPosition(thisQueryBarkList[(int)BarkTypeEnum.DefenderRegularHitLowHealth], weaponDamageTypeIn+2);
                        }
                                               
                    }
                    else
                    {
                        if (UseGenericBark())
                        {
                            // Generic healthy-hit line, index 0 or 1.
                            thisBark = ReturnStringAtPassedPosition(thisQueryBarkList[(int)BarkTypeEnum.DefenderRegularHitHealthy], UnityEngine.Random.Range(0,2));
                        }
                        else
                        {
                            // Weapon-specific healthy-hit line at damage type plus 2.
                            thisBark = ReturnStringAtPassedPosition(thisQueryBarkList[(int)BarkTypeEnum.DefenderRegularHitHealthy], weaponDamageTypeIn+2);
                        } 
                    }
                }

                // Null here means ReturnStringAtPassedPosition found no entry at the requested
                // index, and the bark is silently dropped.
                if (thisBark != null)
                {
                    // The coroutine is started on this component, so Unity stops it if this object
                    // is disabled or destroyed. The bark is anchored at the defender's
                    // floating-text origin and tagged with its portrait and player-controlled
                    // flag; the delay is passed through unchanged.
                    StartCoroutine(battleControlScript.uiManagerScript.barkManager.AttemptToDisplayBark(
                        delayIn,
                        defenderContainerIn.characterMainScript.floatingTextOrigin.position,                         
                        defenderContainerIn.smallPortait,
                        defenderContainerIn.isPlayerControlled,
                        thisBark));                 
                }
            }
        }
    } // End of GetDefenderHitReaction

    /// <summary>
    /// To be called by BattleControlScript
    /// </summary>
    public void GetAttackerHitReaction (CharacterContainer attackerContainerIn, CharacterContainer defenderContainerIn, float delayIn, Vector3 tilePhysicalPosIn, 
        bool isMissIn, int weaponDamageTypeIn)
    {
        // Mirrors the defender path but for the attacking character. Only the attacker container
        // is null-checked, and there is no critical or distance branch here.
        if (attackerContainerIn != null)
        {
            // Overwrites the shared thisQueryBarkList, replacing any table a defender call stored
            // earlier.
            thisQueryBarkList = GetRelevantBarkList(attackerContainerIn);        
            if (thisQueryBarkList != null)
            {

                string thisBark = string.Empty;

                // A miss draws from the attacker-miss list (table index 5); anything else draws
                // from the attacker-hit list (index 4).
                if (isMissIn)
                {
                    if (UseGenericBark())
                    {
                        // Random.Range(0,2) gives 0 or 1, so one of the two generic attacker-miss
                        // lines is used.
                        thisBark = ReturnStringAtPassedPosition(thisQueryBarkList[(int)BarkTypeEnum.AttackerMissReaction], UnityEngine.Random.Range(0,2));
                    }
                    else
                    {
                        // Damage type plus 2 selects the blunt, bladed or firearm miss line;
                        // out-of-range types give null and no bark.
                        thisBark = ReturnStringAtPassedPosition(thisQueryBarkList[(int)BarkTypeEnum.AttackerMissReaction], weaponDamageTypeIn+2);
                    }
                                        
                }
                else
                {
                    if (UseGenericBark())
                    {
                        // Generic attacker-hit line at index 0 or 1.
                        thisBark = ReturnStringAtPassedPosition(thisQueryBarkList[(int)BarkTypeEnum.AttackerHitReaction], UnityEngine.Random.Range(0,2));
                    }
                    else
                    {
                        // Weapon-specific attacker-hit line; for example, damage type 2 reads
                        // position 4.
                        thisBark = ReturnStringAtPassedPosition(thisQueryBarkList[(int)BarkTypeEnum.AttackerHitReaction], weaponDamageTypeIn+2);
                    }
                }

                // Same null guard as the defender path: a missing line means no bark is shown.
                if (thisBark != null)
                {
                    // Anchored at the attacker's floating-text origin, so the line appears over
                    // the character who made the attack.
                    StartCoroutine(battleControlScript.uiManagerScript.barkManager.AttemptToDisplayBark(
                        delayIn,
                        attackerContainerIn.characterMainScript.floatingTextOrigin.position,                         
                        attackerContainerIn.smallPortait,
                        attackerContainerIn.isPlayerControlled,
                        thisBark));
                }
            }
        }

        
    }

	/// <summary>
	/// Shows one of two fixed lines for one character, with no table lookup and no null check on
	/// the container. isThrowerIn picks which of the two lines is spoken.
	/// </summary>
	public void DisplayDefuserBark(CharacterContainer thisCharContainerIn, bool isThrowerIn, float delayIn)
    {
        // When true, the thrower's line is shown; when false, the other fixed line is shown for
        // the character passed in.
        if (isThrowerIn)
        {
            StartCoroutine(battleControlScript.uiManagerScript.barkManager.AttemptToDisplayBark(
                delayIn,
                thisCharContainerIn.characterMainScript.floatingTextOrigin.position,                         
                thisCharContainerIn.smallPortait,
                thisCharContainerIn.isPlayerControlled,
                "They... they... caught it."));              
        }
        else
        {
            StartCoroutine(battleControlScript.uiManagerScript.barkManager.AttemptToDisplayBark(
                delayIn,
                thisCharContainerIn.characterMainScript.floatingTextOrigin.position,                         
                thisCharContainerIn.smallPortait,
                thisCharContainerIn.isPlayerControlled,
                "Thanks. Always wanted one of these."));
        }
    }

    /// <summary>
    /// Picks a random flee line for the given gang and shows it over the fleeing character.
    /// gangNoIn must be 0, 1 or 2, the only indices fleeStartDialogue holds, and the table must be
    /// built first, since the list is indexed directly here.
    /// </summary>
    public void ShowFleeStartDialogueString(float delayIn, int gangNoIn, CharacterContainer fleeingCharacterContainerIn)
    {
        // The int overload of Random.Range excludes its upper bound, so with a list of three lines
        // this gives 0, 1 or 2 and always hits an existing entry.
        int stringToShow = UnityEngine.Random.Range(0, fleeStartDialogue[gangNoIn].Count);
        // The range check inside can only fail here if the gang's list is empty, since the index
        // comes from its own Count.
        string fleeDialogueString = ReturnStringAtPassedPosition(fleeStartDialogue[gangNoIn], stringToShow);
        // Null only when there was no line to pick; in that case nothing is shown.
        if (fleeDialogueString != null)
        {
            StartCoroutine(battleControlScript.uiManagerScript.barkManager.AttemptToDisplayBark(
                delayIn,
                fleeingCharacterContainerIn.characterMainScript.floatingTextOrigin.position,                         
                fleeingCharacterContainerIn.smallPortait,
                fleeingCharacterContainerIn.isPlayerControlled,
                fleeDialogueString));
        }

    }


    /////////////////////////////////////////////////////////////////////
	// INITIALISING BARKS
	/////////////////////////////////////////////////////////////////////

	public void InitialiseBarks()
	{
		// Each Initialise method assigns a fresh outer list to its field, so calling this again
		// rebuilds every table from scratch instead of appending to the old ones.
		Debug.Log("BattleDialogueScript.InitialiseBarks. Method called.");
        InitialiseMafiaBarks();
    	InitialiseChurcherBarks();
    	InitialiseSurvivalistBarks();
        InitialiseSamBarks();
        InitialiseElenaBarks();
        InitialiseEmiliaBarks();
        InitialiseRayBarks();
        InitialiseArcadiBarks();
        InitialiseEdgarBarks();
        InitialiseCaiaBarks();
        // Flee lines are built separately and have their own per-gang layout.
        InitialiseFleeStartStrings();
	}

	/// <summary>
	/// Builds the table returned for gang 0. The six Add calls to mafiaBarks must follow
	/// BarkTypeEnum order, because the reaction methods index the table by those enum values.
	/// </summary>
	public void InitialiseMafiaBarks()
	{
		mafiaBarks = new List<List<string>>();
		// Index 0, the critical list: three shared lines in damage-type order, read directly by
		// damage type.
		List<string> mafiaCharCritialHitReactions = new List<string>();
			mafiaCharCritialHitReactions.Add(criticalBlunt);
			mafiaCharCritialHitReactions.Add(criticalBladed);
			mafiaCharCritialHitReactions.Add(criticalFirearm);
			mafiaBarks.Add(mafiaCharCritialHitReactions);
 
		// Index 1, healthy hits. Positions 0 and 1 are the generic pair and positions 2 to 4 are
		// the weapon-type lines; this layout is why each list here needs exactly five entries.
		List<string> mafiaCharHitReactionsHealthy = new List<string>();
			mafiaCharHitReactionsHealthy.Add("You can't stop the Cosa Nostra...");
			mafiaCharHitReactionsHealthy.Add("Uncle Lorenzo will patch me up...");
			mafiaCharHitReactionsHealthy.Add("I've killed 5 men. Wanna guess who's number 6?");
			mafiaCharHitReactionsHealthy.Add("Fuck it. I've got cut worse running the back streets of Palermo.");
			mafiaCharHitReactionsHealthy.Add("You think you kill me with bullets? I take your fuckin' bullets!");
			mafiaBarks.Add(mafiaCharHitReactionsHealthy);
 
		// Index 2, low-health hits, same five-slot layout.
		List<string> mafiaCharHitReactionHurt = new List<string>();
			mafiaCharHitReactionHurt.Add("You might take me down, but the family will live on...");
			mafiaCharHitReactionHurt.Add("This is how Donnie the Lips got whacked... ");
			mafiaCharHitReactionHurt.Add("Aw shit, I'm going to hurl...");
			mafiaCharHitReactionHurt.Add("This is how Freddy Four Fingers got iced...");
			mafiaCharHitReactionHurt.Add("The... there's not supposed to be a hole there...");
			mafiaBarks.Add(mafiaCharHitReactionHurt);

		// Index 3, the defender's reaction to a miss. Slots 1 and 3 reuse shared fields, so edits
		// to those fields also change this list.
		List<string> mafiaCharMissReaction = new List<string>();
			mafiaCharMissReaction.Add("Fucking hilarious.");
			mafiaCharMissReaction.Add(defenderMissReactionGeneric2);
			mafiaCharMissReaction.Add("Try again pally. I saw that one coming when I woke up yesterday.");
			mafiaCharMissReaction.Add(defenderMissReactionBladed);
			mafiaCharMissReaction.Add("You shoot like a blackshirt.");
			mafiaBarks.Add(mafiaCharMissReaction);

		// Index 4, the attacker's line after landing a hit.
		List<string> mafiaCharHitReaction = new List<string>();
			mafiaCharHitReaction.Add("This one's for Lenny the Fink...");
			mafiaCharHitReaction.Add("Hope you like swimming in concrete, pal");
			mafiaCharHitReaction.Add("Wait till the boss hears about this. I'll be made in no time");
			mafiaCharHitReaction.Add("Oh, the shark, babe, has such teeth, dear...");
			mafiaCharHitReaction.Add("Say 'hello' to my little friend...");
			mafiaBarks.Add(mafiaCharHitReaction);

		// Index 5, the attacker's line after missing.
		List<string> mafiaCharMissReactionString = new List<string>();
			mafiaCharMissReactionString.Add("This asshole's slippier than greased fettuccine.");
			mafiaCharMissReactionString.Add(attackerGenericMissBark2);
			mafiaCharMissReactionString.Add("This looked easier on youtube!");
			mafiaCharMissReactionString.Add(attackerMissBladed);
			mafiaCharMissReactionString.Add("Stop moving you fuck... or I'll shoot...");
			mafiaBarks.Add(mafiaCharMissReactionString);
	} // End of InitialiseMafiaBarks

	/// <summary>
	/// Builds the table returned for gang 1, in the same six-list BarkTypeEnum order and with five
	/// entries per non-critical list.
	/// </summary>
	public void InitialiseChurcherBarks()
	{
		churcherBarks = new List<List<string>>();
		List<string> churcherCritialHitReactions = new List<string>();
			churcherCritialHitReactions.Add(criticalBlunt);
			churcherCritialHitReactions.Add(criticalBladed);
			churcherCritialHitReactions.Add(criticalFirearm);
			churcherBarks.Add(churcherCritialHitReactions);

		// Mixes gang-specific lines with shared fields; only position, not source, decides whether
		// a line counts as generic (0–1) or weapon-specific (2–4).
		List<string> churcherCharHitReactionsHealthy = new List<string>();
			churcherCharHitReactionsHealthy.Add("My faith is strong, as is my body and will to fight!");
			churcherCharHitReactionsHealthy.Add(defenderGenericHealthyHitReaction2);
			churcherCharHitReactionsHealthy.Add(defenderHealthyHitReactionBlunt);
			churcherCharHitReactionsHealthy.Add("Maybe that all talk about averting the blades of the enemy was metaphorical...");
			churcherCharHitReactionsHealthy.Add(defenderHealthyHitReactionFirearm);
			churcherBarks.Add(churcherCharHitReactionsHealthy);

		List<string> churcherCharHitReactionHurt = new List<string>();
			churcherCharHitReactionHurt.Add("Religion is bad for my health.");
			churcherCharHitReactionHurt.Add(defenderGenericLowHealthHitReaction2);
			churcherCharHitReactionHurt.Add("Ungh... something inside me snapped");
			churcherCharHitReactionHurt.Add("Shit... that's a lot of blood.");
			churcherCharHitReactionHurt.Add(defenderLowHealthHitReactionFirearm);
			churcherBarks.Add(churcherCharHitReactionHurt);

		// Index 3, defender miss reactions.
		List<string> churcherCharMissReactionString = new List<string>();
			churcherCharMissReactionString.Add("Protect me from the wolf, oh Lord!");
			churcherCharMissReactionString.Add(defenderMissReactionGeneric2);
			churcherCharMissReactionString.Add(defenderMissReactionBlunt);
			churcherCharMissReactionString.Add("Want me to show you how to use that thing?");
			churcherCharMissReactionString.Add(defenderMissReactionFirearm);
			churcherBarks.Add(churcherCharMissReactionString);

		// Index 4, attacker hit lines.
		List<string> churcherCharHitReactionString = new List<string>();
			churcherCharHitReactionString.Add("The slumberer guides my hand...");
			churcherCharHitReactionString.Add("Awaken, my slumbering lord, and rain madness down on the earth!");
			churcherCharHitReactionString.Add("You're going to look like road kill when I'm done...");
			churcherCharHitReactionString.Add(attackerHitBladed);
			churcherCharHitReactionString.Add(attackerHitFirearm);
			churcherBarks.Add(churcherCharHitReactionString);

		// Index 5, attacker miss lines.
		List<string> churcherCharMissReactionStrings = new List<string>();
			churcherCharMissReactionStrings.Add("Hey no fair! Stand still.");
			churcherCharMissReactionStrings.Add(attackerGenericMissBark2);
			churcherCharMissReactionStrings.Add(attackerMissBlunt);
			churcherCharMissReactionStrings.Add("I'm gunna carve up your quivering flesh.");
			churcherCharMissReactionStrings.Add(attackerMissFirearm);
			churcherBarks.Add(churcherCharMissReactionStrings);
	} // End of InitialiseChurcherBarks


	/// <summary>
	/// Builds the table used for any enemy whose gang number is not 0 or 1, again with the six
	/// lists added in enum order.
	/// </summary>
	public void InitialiseSurvivalistBarks()
	{
		survivalistBarks = new List<List<string>>();
		List<string> survivalistCharCritialHitReactions = new List<string>();
			survivalistCharCritialHitReactions.Add(criticalBlunt);
			survivalistCharCritialHitReactions.Add(criticalBladed);
			survivalistCharCritialHitReactions.Add(criticalFirearm);
			survivalistBarks.Add(survivalistCharCritialHitReactions);
	
		List<string> survivalistCharHitReactionsHealthy = new List<string>();
			survivalistCharHitReactionsHealthy.Add("I've had worse in basic training.");
			survivalistCharHitReactionsHealthy.Add("You seriously think that's going to stop me?");
			survivalistCharHitReactionsHealthy.Add("Medic!");
			survivalistCharHitReactionsHealthy.Add("Minor laceration sustained, Blue 1.");
			survivalistCharHitReactionsHealthy.Add("Taking fire. Requesting back up.");
			survivalistBarks.Add(survivalistCharHitReactionsHealthy);

		List<string> survivalistCharHitReactionHurt = new List<string>();
			survivalistCharHitReactionHurt.Add("Aw fuck! That's... that's my spleen!");
			survivalistCharHitReactionHurt.Add("Hngh... war... war is hell.");
			survivalistCharHitReactionHurt.Add("Why... why are there two of you?");
			survivalistCharHitReactionHurt.Add("Shit... bleeding like a stuck pig over here.");
			survivalistCharHitReactionHurt.Add("Command, opposing force is getting the better of us.");
			survivalistBarks.Add(survivalistCharHitReactionHurt);

		List<string> survivalistCharMissReactionString = new List<string>();
			survivalistCharMissReactionString.Add("This is why you're going to lose.");
			survivalistCharMissReactionString.Add("The fall is coming.");
			survivalistCharMissReactionString.Add("Oh nice moves. You learn that shit from a Tae-bo DVD?");
			survivalistCharMissReactionString.Add(defenderMissReactionBladed);
			survivalistCharMissReactionString.Add("These assholes can't shoot for shit...");
			survivalistBarks.Add(survivalistCharMissReactionString);

		List<string> survivalistCharHitReactionString = new List<string>();
			survivalistCharHitReactionString.Add("Dulce et decorum est, asshole!");
			survivalistCharHitReactionString.Add("Embrace the end of the sickness that is civilization...");
			survivalistCharHitReactionString.Add("Ha! Knew those 500 press ups I did yesterday would help...");
			survivalistCharHitReactionString.Add("We are the blade turning in the heart of civilization.");
			survivalistCharHitReactionString.Add("Hit. Member of opposing force has been hit.");
			survivalistBarks.Add(survivalistCharHitReactionString);

		// Index 5, attacker misses; positions 2 and 3 hold the same text, so blunt and bladed
		// misses read the same line.
		List<string> survivalistCharMissReactionStrings = new List<string>();
			survivalistCharMissReactionStrings.Add("Next time you won't be so lucky.");
			survivalistCharMissReactionStrings.Add(attackerGenericMissBark2);
			survivalistCharMissReactionStrings.Add("Watch out! Target is highly proficient at CQC!");
			survivalistCharMissReactionStrings.Add("Watch out! Target is highly proficient at CQC!");
			survivalistCharMissReactionStrings.Add("Damnit... optics must be off.");
			survivalistBarks.Add(survivalistCharMissReactionStrings);
	} // End of InitialiseSurvivalistBarks

        /// <summary>
        /// Builds samBarks, the table GetRelevantBarkList returns for the container flagged as the
        /// player character, before any contractor check.
        /// </summary>
        public void InitialiseSamBarks()
    {
        samBarks = new List<List<string>>();
		List<string> samCharCritialHitReactions = new List<string>();
			samCharCritialHitReactions.Add(criticalBlunt);
			samCharCritialHitReactions.Add(criticalBladed);
			samCharCritialHitReactions.Add(criticalFirearm);
			samBarks.Add(samCharCritialHitReactions);

		List<string> samCharHitReactionsHealthy = new List<string>();
			samCharHitReactionsHealthy.Add("I don't quit that easy.");
			samCharHitReactionsHealthy.Add(defenderGenericHealthyHitReaction2);
			samCharHitReactionsHealthy.Add(defenderHealthyHitReactionBlunt);
			samCharHitReactionsHealthy.Add(defenderHealthyHitReactionBladed);
			samCharHitReactionsHealthy.Add(defenderHealthyHitReactionFirearm);
			samBarks.Add(samCharHitReactionsHealthy);

		List<string> samCharHitReactionHurt = new List<string>();
			samCharHitReactionHurt.Add("Hnng... maybe I'm not cut out for this...");
			samCharHitReactionHurt.Add("Remember... why... you're here.");
			samCharHitReactionHurt.Add(defenderLowHealthHitReactionBlunt);
			samCharHitReactionHurt.Add(defenderLowHealthHitReactionBladed);
			samCharHitReactionHurt.Add(defenderLowHealthHitReactionFirearm);
			samBarks.Add(samCharHitReactionHurt);

		List<string> samCharMissReactionString = new List<string>();
			samCharMissReactionString.Add("Know how many tough guys' wings I've clipped?");
			samCharMissReactionString.Add("Maybe you should look into a career in accountancy...");
			samCharMissReactionString.Add("You aren't up to this. Go home.");
			samCharMissReactionString.Add("That blade isn't going to do you any good.");
			samCharMissReactionString.Add("What's the matter? Hand shaking? Losing your nerve?");
			samBarks.Add(samCharMissReactionString);

		List<string> samCharHitReactionString = new List<string>();
			samCharHitReactionString.Add("You asked for this. You.");
			samCharHitReactionString.Add("It's a means to an end, Sam. Remember that.");
			samCharHitReactionString.Add("This is the part where you fall down.");
			samCharHitReactionString.Add("Some day this will all be over.");
			samCharHitReactionString.Add("You've spread enough suffering.");
			samBarks.Add(samCharHitReactionString);

		List<string> samCharMissReactionStrings = new List<string>();
			samCharMissReactionStrings.Add("Sloppy... need to up my game if I'm going to make a difference.");
			samCharMissReactionStrings.Add("Remember why you're here. Remember the things you are fighting for.");
			samCharMissReactionStrings.Add(attackerMissBlunt);
			samCharMissReactionStrings.Add(attackerMissBladed);
			samCharMissReactionStrings.Add("Need to get some more time in on the firing range.");
			samBarks.Add(samCharMissReactionStrings);
    }

        /// <summary>
        /// Builds the table for player-controlled contractorID 0.
        /// </summary>
        public void InitialiseElenaBarks()
    {
        elenaBarks = new List<List<string>>();
		List<string> elenaCharCritialHitReactions = new List<string>();
			elenaCharCritialHitReactions.Add(criticalBlunt);
			elenaCharCritialHitReactions.Add(criticalBladed);
			elenaCharCritialHitReactions.Add(criticalFirearm);
			elenaBarks.Add(elenaCharCritialHitReactions);

		List<string> elenaCharHitReactionsHealthy = new List<string>();
			elenaCharHitReactionsHealthy.Add("You're just making me angry");
			elenaCharHitReactionsHealthy.Add(defenderGenericHealthyHitReaction2);
			elenaCharHitReactionsHealthy.Add(defenderHealthyHitReactionBlunt);
			elenaCharHitReactionsHealthy.Add(defenderHealthyHitReactionBladed);
			elenaCharHitReactionsHealthy.Add(defenderHealthyHitReactionFirearm);
			elenaBarks.Add(elenaCharHitReactionsHealthy);

		List<string> elenaCharHitReactionHurt = new List<string>();
			elenaCharHitReactionHurt.Add("Can't go down... not yet...");
			elenaCharHitReactionHurt.Add("Revenge first... die later...");
			elenaCharHitReactionHurt.Add(defenderLowHealthHitReactionBlunt);
			elenaCharHitReactionHurt.Add(defenderLowHealthHitReactionBladed);
			elenaCharHitReactionHurt.Add(defenderLowHealthHitReactionFirearm);
			elenaBarks.Add(elenaCharHitReactionHurt);

		List<string> elenaCharMissReactionString = new List<string>();
			elenaCharMissReactionString.Add("That the best you can do?");
			elenaCharMissReactionString.Add(defenderMissReactionGeneric2);
			elenaCharMissReactionString.Add(defenderMissReactionBlunt);
			elenaCharMissReactionString.Add(defenderMissReactionBladed);
			elenaCharMissReactionString.Add(defenderMissReactionFirearm);
			elenaBarks.Add(elenaCharMissReactionString);

		List<string> elenaCharHitReactionString = new List<string>();
			elenaCharHitReactionString.Add("Hell hath no fury...");
			elenaCharHitReactionString.Add("You're all going to die.");
			elenaCharHitReactionString.Add("I'm not going to stop until you're all lying cold in the dirt.");
			elenaCharHitReactionString.Add(attackerHitBladed);
			elenaCharHitReactionString.Add("I'm your worst nightmare's worst nightmare.");
			elenaBarks.Add(elenaCharHitReactionString);

		List<string> elenaCharMissReactionStrings = new List<string>();
			elenaCharMissReactionStrings.Add(attackerGenericMissBark1);
			elenaCharMissReactionStrings.Add(attackerGenericMissBark2);
			elenaCharMissReactionStrings.Add(attackerMissBlunt);
			elenaCharMissReactionStrings.Add(attackerMissBladed);
			elenaCharMissReactionStrings.Add("Damnit... need to get back in the game.");
			elenaBarks.Add(elenaCharMissReactionStrings);
    }

        /// <summary>
        /// Builds the table for player-controlled contractorID 1.
        /// </summary>
        public void InitialiseEmiliaBarks()
    {
        emiliaBarks = new List<List<string>>();
		List<string> emiliaCharCritialHitReactions = new List<string>();
			emiliaCharCritialHitReactions.Add(criticalBlunt);
			emiliaCharCritialHitReactions.Add(criticalBladed);
			emiliaCharCritialHitReactions.Add(criticalFirearm);
			emiliaBarks.Add(emiliaCharCritialHitReactions);

		List<string> emiliaCharHitReactionsHealthy = new List<string>();
			emiliaCharHitReactionsHealthy.Add(defenderGenericHealthyHitReaction1);
			emiliaCharHitReactionsHealthy.Add(defenderGenericHealthyHitReaction2);
			emiliaCharHitReactionsHealthy.Add(defenderHealthyHitReactionBlunt);
			emiliaCharHitReactionsHealthy.Add("Great... all I needed... more stitches");
			emiliaCharHitReactionsHealthy.Add("You've been shot before. Get over it.");
			emiliaBarks.Add(emiliaCharHitReactionsHealthy);

		List<string> emiliaCharHitReactionHurt = new List<string>();
			emiliaCharHitReactionHurt.Add("Maybe I should call for backup.");
			emiliaCharHitReactionHurt.Add("Hope I packed a trauma kit.");
			emiliaCharHitReactionHurt.Add(defenderLowHealthHitReactionBlunt);
			emiliaCharHitReactionHurt.Add(defenderLowHealthHitReactionBladed);
			emiliaCharHitReactionHurt.Add(defenderLowHealthHitReactionFirearm);
			emiliaBarks.Add(emiliaCharHitReactionHurt);

		List<string> emiliaCharMissReactionString = new List<string>();
			emiliaCharMissReactionString.Add(defenderMissReactionGeneric1);
			emiliaCharMissReactionString.Add(defenderMissReactionGeneric2);
			emiliaCharMissReactionString.Add(defenderMissReactionBlunt);
			emiliaCharMissReactionString.Add(defenderMissReactionBladed);
			emiliaCharMissReactionString.Add(defenderMissReactionFirearm);
			emiliaBarks.Add(emiliaCharMissReactionString);

		List<string> emiliaCharHitReactionString = new List<string>();
			emiliaCharHitReactionString.Add("You've spent your life looking for trouble. Here I am.");
			emiliaCharHitReactionString.Add("You have the right to... aw fuck it...");
			emiliaCharHitReactionString.Add("You may feel the loss of several teeth.");
			emiliaCharHitReactionString.Add("Not as much fun being on the receiving end, is it?");
			emiliaCharHitReactionString.Add("This is gonna be a lot of paperwork for someone...");
			emiliaBarks.Add(emiliaCharHitReactionString);

		List<string> emiliaCharMissReactionStrings = new List<string>();
			emiliaCharMissReactionStrings.Add("Jesus, De Soto, you're acting like a rookie.");
			emiliaCharMissReactionStrings.Add("I'm a disgrace to the city... to the shield");
			emiliaCharMissReactionStrings.Add(attackerMissBlunt);
			emiliaCharMissReactionStrings.Add(attackerMissBladed);
			emiliaCharMissReactionStrings.Add("Well, that was crap.");
			emiliaBarks.Add(emiliaCharMissReactionStrings);
    }

        /// <summary>
        /// Builds the table for player-controlled contractorID 2.
        /// </summary>
        public void InitialiseRayBarks()
    {
        rayBarks = new List<List<string>>();
		List<string> rayCharCritialHitReactions = new List<string>();
			rayCharCritialHitReactions.Add(criticalBlunt);
			rayCharCritialHitReactions.Add(criticalBladed);
			rayCharCritialHitReactions.Add(criticalFirearm);
			rayBarks.Add(rayCharCritialHitReactions);

		List<string> rayCharHitReactionsHealthy = new List<string>();
			rayCharHitReactionsHealthy.Add("It was business as usual for Ray Case, private eye.");
			rayCharHitReactionsHealthy.Add(defenderGenericHealthyHitReaction2);
			rayCharHitReactionsHealthy.Add("Another day in the gutter. Another smack in the mouth.");
			rayCharHitReactionsHealthy.Add("I needed a weekend in the countryside and a long hot bath. I had a stab wound and a fight on my hands. Work with what you've got.");
			rayCharHitReactionsHealthy.Add("Need to close in. Put the hurt on these guys.");
			rayBarks.Add(rayCharHitReactionsHealthy);

		List<string> rayCharHitReactionHurt = new List<string>();
			rayCharHitReactionHurt.Add("Maybe I should look into medical insurance.");
			rayCharHitReactionHurt.Add("To be, or not to be....");
			rayCharHitReactionHurt.Add("The darkness surged up and around him like something dark and surging.");
			rayCharHitReactionHurt.Add("I can resist everything except temptation... and a stab wound");
			rayCharHitReactionHurt.Add("The bullet hit Case like a freight train riding a lightning bolt.");
			rayBarks.Add(rayCharHitReactionHurt);

		List<string> rayCharMissReactionString = new List<string>();
			rayCharMissReactionString.Add(string.Empty);
			rayCharMissReactionString.Add("And the award for least competent criminal goes to...");
			rayCharMissReactionString.Add("The goon was fast. The gumshoe was faster.");
			rayCharMissReactionString.Add("You couldn't carve a turkey with a katana.");
			rayCharMissReactionString.Add("The bullet with his name on it was out there, somewhere, but it wasn't this one.");
			rayBarks.Add(rayCharMissReactionString);

		List<string> rayCharHitReactionString = new List<string>();
			rayCharHitReactionString.Add("Another strike for the home team.");
			rayCharHitReactionString.Add("We are all in the gutter, but some of us are looking at the stars");
			rayCharHitReactionString.Add("It was that time of the day again. Time for me to bury my fist in someone's face.");
			rayCharHitReactionString.Add(attackerHitBladed);
			rayCharHitReactionString.Add("The goon caught the slug like a hypochrondriac catches the flu.");
			rayBarks.Add(rayCharHitReactionString);

		List<string> rayCharMissReactionStrings = new List<string>();
			rayCharMissReactionStrings.Add("I need to lay off the scotch.");
			rayCharMissReactionStrings.Add("Wonder who missed the quick time event? Thanks a lot pal...");
			rayCharMissReactionStrings.Add(attackerMissBlunt);
			rayCharMissReactionStrings.Add(attackerMissBladed);
			rayCharMissReactionStrings.Add("I hate these things...");
			rayBarks.Add(rayCharMissReactionStrings);
    }

        /// <summary>
        /// Builds the table for player-controlled contractorID 3.
        /// </summary>
        public void InitialiseArcadiBarks()
    {
        arcadiBarks = new List<List<string>>();
		List<string> arcadiCharCritialHitReactions = new List<string>();
			arcadiCharCritialHitReactions.Add(criticalBlunt);
			arcadiCharCritialHitReactions.Add(criticalBladed);
			arcadiCharCritialHitReactions.Add(criticalFirearm);
			arcadiBarks.Add(arcadiCharCritialHitReactions);

		List<string> arcadiCharHitReactionsHealthy = new List<string>();
			arcadiCharHitReactionsHealthy.Add("It was worse than this in Chechnya. Much worse.");
			arcadiCharHitReactionsHealthy.Add(defenderGenericHealthyHitReaction2);
			arcadiCharHitReactionsHealthy.Add("You will not do that again.");
			arcadiCharHitReactionsHealthy.Add("It is stab wound. So what?");
			arcadiCharHitReactionsHealthy.Add("A good shot? No, merely a lucky one.");
			arcadiBarks.Add(arcadiCharHitReactionsHealthy);

		List<string> arcadiCharHitReactionHurt = new List<string>();
			arcadiCharHitReactionHurt.Add("I should have been there...");
			arcadiCharHitReactionHurt.Add(defenderGenericLowHealthHitReaction2);
			arcadiCharHitReactionHurt.Add("This... this is how Andrei died");
			arcadiCharHitReactionHurt.Add("Losing blood... need to win this quick");
			arcadiCharHitReactionHurt.Add("We must regroup.");
			arcadiBarks.Add(arcadiCharHitReactionHurt);

		List<string> arcadiCharMissReactionString = new List<string>();
			arcadiCharMissReactionString.Add("You embarrass yourself, civilian.");
			arcadiCharMissReactionString.Add(defenderMissReactionGeneric2);
			arcadiCharMissReactionString.Add("Invincibility lies in the defense.");
			arcadiCharMissReactionString.Add("The problem with luck is that, one day, it is gone.");
			arcadiCharMissReactionString.Add("Drop your weapon. It is doing you little good.");
			arcadiBarks.Add(arcadiCharMissReactionString);

		List<string> arcadiCharHitReactionString = new List<string>();
			arcadiCharHitReactionString.Add("Take that you... how do you say... shit dip");
			arcadiCharHitReactionString.Add("Know thyself. Know thy enemy.");
			arcadiCharHitReactionString.Add("How do you like that, assvent?");
			arcadiCharHitReactionString.Add(attackerHitBladed);
			arcadiCharHitReactionString.Add("Meet the bullet with your name on it");
			arcadiBarks.Add(arcadiCharHitReactionString);

		List<string> arcadiCharMissReactionStrings = new List<string>();
			arcadiCharMissReactionStrings.Add("This is mockery of my training");
			arcadiCharMissReactionStrings.Add("Was a close miss.");
			arcadiCharMissReactionStrings.Add(attackerMissBlunt);
			arcadiCharMissReactionStrings.Add(attackerMissBladed);
			arcadiCharMissReactionStrings.Add("Focus, Arcadi!");
			arcadiBarks.Add(arcadiCharMissReactionStrings);
    }

        /// <summary>
        /// Builds the table for player-controlled contractorID 4.
        /// </summary>
        public void InitialiseEdgarBarks()
    {
        edgarBarks = new List<List<string>>();
		List<string> edgarCharCritialHitReactions = new List<string>();
			edgarCharCritialHitReactions.Add(criticalBlunt);
			edgarCharCritialHitReactions.Add(criticalBladed);
			edgarCharCritialHitReactions.Add(criticalFirearm);
			edgarBarks.Add(edgarCharCritialHitReactions);

		List<string> edgarCharHitReactionsHealthy = new List<string>();
			edgarCharHitReactionsHealthy.Add("You're gonna burn for that.");
			edgarCharHitReactionsHealthy.Add("Hey, asshole. Look at me");
			edgarCharHitReactionsHealthy.Add("Here, let me show you how it's done");
			edgarCharHitReactionsHealthy.Add("Tis but a flesh wound");
			edgarCharHitReactionsHealthy.Add("Put down the gun and fight me.");
			edgarBarks.Add(edgarCharHitReactionsHealthy);

		List<string> edgarCharHitReactionHurt = new List<string>();
			edgarCharHitReactionHurt.Add("I see a great white light. Actually, no, it's just a street light");
			edgarCharHitReactionHurt.Add("Council. Agent Edgar here. Urgently need support!");
			edgarCharHitReactionHurt.Add("Two of them... they're using cloning tech!");
			edgarCharHitReactionHurt.Add("Hey! Your tank's nearly KO!");
			edgarCharHitReactionHurt.Add("I'll see you soon, Ma.");
			edgarBarks.Add(edgarCharHitReactionHurt);

		List<string> edgarCharMissReactionString = new List<string>();
			edgarCharMissReactionString.Add(string.Empty);
			edgarCharMissReactionString.Add(string.Empty);
			edgarCharMissReactionString.Add(defenderMissReactionBlunt);
			edgarCharMissReactionString.Add(defenderMissReactionBladed);
			edgarCharMissReactionString.Add(defenderMissReactionFirearm);
			edgarBarks.Add(edgarCharMissReactionString);

		List<string> edgarCharHitReactionString = new List<string>();
			edgarCharHitReactionString.Add(attackerGenericHitBark1);
			edgarCharHitReactionString.Add(attackerGenericHitBark2);
			edgarCharHitReactionString.Add("Let me show you the stars.");
			edgarCharHitReactionString.Add(attackerHitBladed);
			edgarCharHitReactionString.Add(attackerHitFirearm);
			edgarBarks.Add(edgarCharHitReactionString);

		List<string> edgarCharMissReactionStrings = new List<string>();
			edgarCharMissReactionStrings.Add("Quit moving or I'll kill you.");
			edgarCharMissReactionStrings.Add(string.Empty);
			edgarCharMissReactionStrings.Add(attackerMissBlunt);
			edgarCharMissReactionStrings.Add(attackerMissBladed);
			edgarCharMissReactionStrings.Add(attackerMissFirearm);
			edgarBarks.Add(edgarCharMissReactionStrings);
    }

        /// <summary>
        /// Builds the table for player-controlled contractorID 5.
        /// </summary>
        public void InitialiseCaiaBarks()
    {
        caiaBarks = new List<List<string>>();
		List<string> caiaCharCritialHitReactions = new List<string>();
			caiaCharCritialHitReactions.Add(criticalBlunt);
			caiaCharCritialHitReactions.Add(criticalBladed);
			caiaCharCritialHitReactions.Add(criticalFirearm);
			caiaBarks.Add(caiaCharCritialHitReactions);

		List<string> caiaCharHitReactionsHealthy = new List<string>();
			caiaCharHitReactionsHealthy.Add(defenderGenericHealthyHitReaction1);
			caiaCharHitReactionsHealthy.Add(defenderGenericHealthyHitReaction2);
			caiaCharHitReactionsHealthy.Add("That the best you got?");
			caiaCharHitReactionsHealthy.Add("That the best you can do?");
			caiaCharHitReactionsHealthy.Add("*Cough* Armour caught it. I'm fine.");
			caiaBarks.Add(caiaCharHitReactionsHealthy);

		List<string> caiaCharHitReactionHurt = new List<string>();
			caiaCharHitReactionHurt.Add("Engagement is fubar.");
			caiaCharHitReactionHurt.Add("Little help over here!");
			caiaCharHitReactionHurt.Add("Always wanted to be a crime statistic");
			caiaCharHitReactionHurt.Add("Ugh... fuck, I'm bleeding.");
			caiaCharHitReactionHurt.Add("Should have stayed in narco");
			caiaBarks.Add(caiaCharHitReactionHurt);

		List<string> caiaCharMissReactionString = new List<string>();
			caiaCharMissReactionString.Add(defenderMissReactionGeneric1);
			caiaCharMissReactionString.Add(defenderMissReactionGeneric2);
			caiaCharMissReactionString.Add(defenderMissReactionBlunt);
			caiaCharMissReactionString.Add(defenderMissReactionBladed);
			caiaCharMissReactionString.Add(defenderMissReactionFirearm);
			caiaBarks.Add(caiaCharMissReactionString);

		List<string> caiaCharHitReactionString = new List<string>();
			caiaCharHitReactionString.Add(attackerGenericHitBark1);
			caiaCharHitReactionString.Add(attackerGenericHitBark2);
			caiaCharHitReactionString.Add(attackerHitBlunt);
			caiaCharHitReactionString.Add(attackerHitBladed);
			caiaCharHitReactionString.Add(attackerHitFirearm);
			caiaBarks.Add(caiaCharHitReactionString);

		List<string> caiaCharMissReactionStrings = new List<string>();
			caiaCharMissReactionStrings.Add("I missed. Can't believe I missed!");
			caiaCharMissReactionStrings.Add("I'm acting like a damn rookie.");
			caiaCharMissReactionStrings.Add(attackerMissBlunt);
			caiaCharMissReactionStrings.Add(attackerMissBladed);
			caiaCharMissReactionStrings.Add("They moved!");
			caiaBarks.Add(caiaCharMissReactionStrings);
    }


	/// <summary>
	/// Builds fleeStartDialogue with one list per gang in order 0, 1, 2. Inner lists hold three,
	/// two and two lines, which works because ShowFleeStartDialogueString draws its index from each
	/// list's own Count.
	/// </summary>
	public void InitialiseFleeStartStrings()
	{
		fleeStartDialogue = new List<List<string>>();
		// Gang 0 flee lines, index 0 of fleeStartDialogue.
		List<string> mafiaCharFleeStartStrings = new List<string>();
			mafiaCharFleeStartStrings.Add("Nuts to this. I'm outta here.");
			mafiaCharFleeStartStrings.Add("Screw this. I'm dust.");
			mafiaCharFleeStartStrings.Add("I'm not dying here, today.");
			fleeStartDialogue.Add(mafiaCharFleeStartStrings);

		// Gang 1 flee lines, index 1.
		List<string> churcherFleeStartStrings = new List<string>();
			churcherFleeStartStrings.Add("Forgive my cowardice, Lord!");
			churcherFleeStartStrings.Add("Flee brethen, the great enemy is upon us!");
			fleeStartDialogue.Add(churcherFleeStartStrings);

		// Gang 2 flee lines, index 2.
		List<string> survivalistFleeStartStrings = new List<string>();
			survivalistFleeStartStrings.Add("We're being overrun! Executing tactical withdrawl.");
			survivalistFleeStartStrings.Add("Confirmed, command. Withdrawing from engagement zone.");
			fleeStartDialogue.Add(survivalistFleeStartStrings);
	}



	/// <summary>
	/// Called by GetReaction methods. Finds the relevant barkList.
	/// </summary>
     public List<List<string>> GetRelevantBarkList(CharacterContainer speakerContainerIn)
    {
        // Checks run in a fixed order: player character first, then temporary, then
        // player-controlled by contractorID, then enemies by gang. A container flagged both as
        // player character and temporary therefore still gets samBarks. The container itself is
        // not null-checked; callers do that.
        if (speakerContainerIn.isPlayerCharacter)
        {
            Debug.Log("BattleDialogueScript.GetRelevantBarkList. Sam:");
            return samBarks;
        }

        // Temporary characters have no table, and returning null makes both reaction methods skip
        // the bark.
        if (speakerContainerIn.isTemporaryCharacter)
        {
            Debug.Log("BattleDialogueScript.GetRelevantBarkList. Temp Char: Null");
            return null;
        }

        // Player-controlled characters that are not the player character are matched by
        // contractorID; their gang number is not consulted.
        if (speakerContainerIn.isPlayerControlled)
        {
            // IDs 0 to 5 each map to one table. Any other ID, including a negative one, returns
            // null and the character stays silent.
            if (speakerContainerIn.contractorID == 0)
            {
                Debug.Log("BattleDialogueScript.GetRelevantBarkList. Elena:");
                return elenaBarks;
            } else if (speakerContainerIn.contractorID == 1)
            {
                Debug.Log("BattleDialogueScript.GetRelevantBarkList. Emilia:");
                return emiliaBarks;                
            } else if (speakerContainerIn.contractorID == 2)
            {
                Debug.Log("BattleDialogueScript.GetRelevantBarkList. Ray:");
                return rayBarks;                
            } else if (speakerContainerIn.contractorID == 3)
            {
                return arcadiBarks;    
            } else if (speakerContainerIn.contractorID == 4)
            {
                return edgarBarks;                
            } else if (speakerContainerIn.contractorID == 5)
            {
                return caiaBarks;                
            } else
            {
                return null;
            }
        }
        else
        {
            // Enemies are matched only by gang number: 0 and 1 have their own tables, and every
            // other value, including negative or large numbers, falls through to survivalistBarks.
            if (speakerContainerIn.gangNo == 0)
            {
                return mafiaBarks;
            }
            else if (speakerContainerIn.gangNo == 1)
            {
                return churcherBarks;
            } else
            {
                return survivalistBarks;
            }
        }
    }

	/// <summary>
	/// Called by GetReaction methods. Returns the String at the passed position. Returns null if no string found.
	/// </summary>
    public string ReturnStringAtPassedPosition (List<string> barkListIn, int requestedPositionIn)
    {
        // Both bounds are checked, so negative indices (such as a negative damage type) and
        // indices past the end both return null instead of throwing. The list itself is not
        // null-checked, so a null inner list throws here.
        if ((requestedPositionIn >= 0) && (requestedPositionIn < barkListIn.Count)  )
        {
            return barkListIn[requestedPositionIn];
        } else
        {
            // Logs and returns null, the value every caller treats as "show nothing".
            Debug.Log("BattleDialogueScript.ReturnStringAtPassedPosition. String not found");
            return null;
        }
    }

    /// <summary>
    /// returns a 50% chance of generic bark, otherwise character class specific bark
    /// </summary>
    public bool UseGenericBark()
    {
        // The int overload returns 0 or 1 with equal odds, so 1 (generic) and 0 (weapon-specific)
        // each come up about half the time.
        int rand = UnityEngine.Random.Range(0, 2);
        if (rand == 1)
        {
            return true;
        } else
        {
            return false;
        }
    }
} // End of Monobehaviour class
