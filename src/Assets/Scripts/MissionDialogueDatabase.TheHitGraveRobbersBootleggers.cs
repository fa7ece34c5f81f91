/*
 * Builds the scripted pre-mission conversations for three missions, each returned as a
 * MissionDialogue made of numbered DialogueNodes plus a start position and rotation. Every builder
 * first asks GetSpeakerPositions for criminals of the required speaker kinds and passes the result
 * through MoveSpeakersToStartOfCriminalContainerList. It then reads names, portraits and genders
 * from gameDataScript.currentLevelCriminalContainerList at those positions. Nodes are appended in
 * the order their ids are assigned, so a running node counter keeps each id equal to its list
 * index and lets links point forward with node + 1, node + 2 or node + 3. Each scene has one
 * protagonist choice node with labelled links, some gated by a DialogueAdvantageRequisite, and
 * every path finishes at a node with an empty link list.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MissionDialogueDatabase : MonoBehaviour
{
	/// <summary>
	/// Builds the scene for the hit on the police captain: an opening narration, optional remarks
	/// from allies, a nine-line exchange between the hitman and the mafioso, then a three-way
	/// choice. Node ids are not fixed. With no optional ally lines the choice lands on node 10, and
	/// each of the three ally lines present before it shifts it up by one, to at most node 13.
	/// Links are relative to the running counter, so the branch targets stay correct whichever
	/// allies are present.
	/// </summary>
	public MissionDialogue GetTheHitPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
	{
		List<DialogueNode> speakerDialogueList = new List<DialogueNode>();
		string protagonistPortraitPath = "CharacterPortraits/ProtagonistPortrait";
		
		List<int> requiredSpeakers = new List<int>() {1, 0}; //indicates hitman is 1, enforcer is 0
		List<int> requiredVigilanteIDs = new List<int>() {-1, -1};
		
		// The gang number is read from element 0 of the current level's criminal list, so that
		// list must not be empty when this runs.
		List<int> speakerPositions = GetSpeakerPositions(gameDataScript.currentLevelCriminalContainerList[0].gangNo, gameDataScript.currentLevelCriminalContainerList, requiredSpeakers, requiredVigilanteIDs, cmtsIn, false);

		// The positions are replaced by what the move returns, and every later lookup reads the
		// criminal list through these returned positions, so the reads must come after this call.
		speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, gameDataScript.currentLevelCriminalContainerList);
		
		// speakerPositions[0] is read as the hitman and speakerPositions[1] as the mafioso,
		// following the order of requiredSpeakers.
		int hitPos = speakerPositions[0];
		int hitman = gameDataScript.currentLevelCriminalContainerList[speakerPositions[0]].gender;
		// Name and portrait are read at hitPos after the move, so they describe whichever criminal
		// now sits at that position.
		string hitMan = gameDataScript.currentLevelCriminalContainerList[hitPos].characterName;
		string hitManPortrait = gameDataScript.currentLevelCriminalContainerList[hitPos].portraitLocation;
		
		
		// The pronoun tables are indexed by the criminal's gender value, so gender has to be a
		// valid index into each Enums pronoun array. The upper-case form opens a sentence and the
		// lower-case possessive sits mid-sentence.
		string hitShe = Enums.personalPronounsUpper[hitman];
		string hitHer = Enums.possessivePronounsLower[hitman];
		
		// The second speaker supplies the mafioso lines; that speaker's pronouns are looked up
		// inline where a narration line needs them.
		int plumberPos = speakerPositions[1];
		int plumber = gameDataScript.currentLevelCriminalContainerList[plumberPos].gender;
		string plumberName = gameDataScript.currentLevelCriminalContainerList[plumberPos].characterName;
		string plumberPortrait = gameDataScript.currentLevelCriminalContainerList[plumberPos].portraitLocation;
		
		Debug.Log("MissionDialogueDatabase.GetTheHitPreMissionDialogue. Hitman position: " + hitPos);
		
		// Fixed start position and rotation for this mission, handed to the MissionDialogue
		// constructor together with the finished node list.
		Vector3 startPos = new Vector3(12.66f, 9.0f, -26.6f);
		Vector3 startRot = new Vector3(45.0f, 180f, 0.0f);

		Debug.Log("MissionDialogueDatabase.GetMeltDownPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requiredSpeakers.Count);
		
		int node = 0;
		// A result of -1 skips that ally's line further down; any other value is used as an index
		// into currentLevelAllyList to fetch the ally's name.
		int limeeID = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
		int viperID = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
		int fatcatID = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
		int messiahID = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
		int theDaggerID = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
		int lizardID = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);
		
		// Narration is wrapped in cyan rich-text colour tags, and where a spoken line follows it
		// comes after a blank line.
		string sentence = "<color=cyan>[Neatly lined cool-shadowed beech trees stand sentinel outside pristine homes that look like they fell off the same assembly line. The place exudes an aura of pleasant entropy. Upscale, but not too upscale station wagons rest on washed and weed free driveways. It's a place where people who have learnt to play ball, but not too well or too roughly, come to grow laurels to rest on.]</color>";

		// Every ordinary line links only to node + 1, which is the id the next appended node will
		// receive.
		List<DialogueLink> linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		// The opening narration is attributed to the protagonist, using the fixed protagonist
		// portrait path and the name of the first entry in allAlliesContainerList.
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, protagonistPortraitPath, gameDataScript.allAlliesContainerList[0].characterName, 0, -1));
		node++;

		// This remark is added only when the ally lookup did not return -1. Because node is
		// incremented inside the block, skipping it leaves no gap in the ids. Ally portraits are
		// built by prefixing the character name with the portraits folder, while criminals use
		// their stored portraitLocation.
		if(messiahID != -1)
		{
			sentence = "Not the worst place to live, unless you've got a mafia hit squad lingering at your post box.";
			linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
			speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[messiahID].characterName, gameDataScript.currentLevelAllyList[messiahID].characterName, 0, -1));
			node++;
		}
	
		
		sentence = "<color=cyan>[The mafioso quits running a few paces from the assassin. Not bad practice, all things considered.]</color>\n\nBoys have the place surrounded. Just say the word and we'll flush him.";
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		// Mafioso lines pass plumberPos as the speaker position, while the hitman lines below pass
		// a literal 0.
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, plumberPortrait, plumberName, 1, plumberPos, -1));
		node++;

		
		sentence = "<color=cyan>[The assassin isn't in a rush. " + hitShe + " nods, takes a lazy pull from " + hitHer + " cigarette.]</color>\n\nSure, in a minute.";
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, hitManPortrait, hitMan, 1, 0, -1));
		node++;
		
		
		sentence = "Look, can we just get this done?";
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, plumberPortrait, plumberName, 1, plumberPos, -1));
		node++;


		sentence = "<color=cyan>[The assassin cocks an eyebrow.]</color>\n\nWhat's eating you?";
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, hitManPortrait, hitMan, 1, 0, -1));
		node++;

		
		// The pronouns in this narration come from the mafioso's gender, not the hitman's, because
		// the narration describes the mafioso.
		sentence = "<color=cyan>[The mafioso folds " + Enums.possessivePronounsLower[plumber] + " arms, starts rubbing them as if " + Enums.personalPronounsLower[plumber] + "'s cold.]</color>\n\nNothing. I don't know. Something. Shit, I've been on edge since I got outta bed today. Bad feeling. Same as the day Joey D got clipped.";
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, plumberPortrait, plumberName, 1, plumberPos, -1));
		node++;

		sentence = "<color=cyan>[The mafioso wants to keep the conversation running, wants to be distracted.]</color>\n\nThis guy, what'd he do anyway?";
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, plumberPortrait, plumberName, 1, plumberPos, -1));
		node++;

		// The hitman's explanation is split over two consecutive nodes, each linking straight to
		// the next.
		sentence = "Same thing anyone who gets a visit from us did: something other than what the boss told them to. We are standing outside the domicile of Reiker City Police Captain Bill Manning, or Booze Hound Bill as he's known in the department. Our friend Bill is not amenable to acquiring a... selective myopia in exchange for currency.";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, hitManPortrait, hitMan, 1, 0, -1));
		node++;

		sentence = "Boss might have left him alone if it was just that. Cops can be like that sometimes, uncooperative, but Bill doesn't care for dirty cops either. He's wound up all the way to nine on plans for some sort of departmental shakedown which may expose our in-place assets.";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, hitManPortrait, hitMan, 1, 0, -1));
		node++;
		
		
		sentence = "<color=cyan>[The plumber takes a final drag, a lover's long last kiss, flicks the butt.]</color>\n\n'K, jumpy, let's get this done.  ";
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, hitManPortrait, hitMan, 1, 0, -1));
		node++;

		// The viper and limee remarks are appended after the nine-line exchange and before the
		// choice, in that order. Each one present raises the choice node's id by one.
		if(viperID != -1)
		{
			sentence = "Bill's one of the good guys. A functional alcholic with a temper, sure, but his tenacious, hard line stance on crime is one of the few things holding this city together. Let's shake this situation up.";
			linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
			speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[viperID].characterName, gameDataScript.currentLevelAllyList[viperID].characterName, 0, -1));
			node++;
		}
		
		if(limeeID != -1)
		{
			sentence = "I've had a few run ins with Bill. He's as sour as month-old milk and has this look for when he thinks you aren't being talkative enough, but he's basically an alright guy. In my opinion, he's also incorruptible.";
			linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
			speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[limeeID].characterName, gameDataScript.currentLevelAllyList[limeeID].characterName, 0, -1));
			node++;
		}
		
		
		// The choice node carries an empty sentence; its content is the labels on its links.
		sentence = string.Empty;

		// Link targets follow the order in which the three outcome nodes are appended below: node
		// + 1 is the plain attack, node + 2 the warning shot and node + 3 the shot at the hitman.
		// In each skill-gated option, the skill-check value comes from GetDialogueSkillCheckValue
		// called with the same number as the requisite's second argument. Reordering the appended
		// outcome nodes would send these links to the wrong outcome.
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1, "Attack"), 
											  new DialogueLink(node + 2, "[Presence] Fire a shot into the air to warn the captain. ", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 0), 1)),
											  new DialogueLink(node + 3, "[Firearms] Fire a shot at the hitman ", new DialogueAdvantageRequisite(1, 1, GetDialogueSkillCheckValue(1, 2), 1))
											  };

		// Only the choice nodes pass true for this flag; every ordinary constructor call in these
		// builders passes false.
		DialogueNode warningOption0 = new DialogueNode(node, sentence, true, linksList, protagonistPortraitPath, gameDataScript.allAlliesContainerList[0].characterName, 0);
		speakerDialogueList.Add(warningOption0);
		node++;

		sentence = "<color=cyan>[Might have been good to warn the captain, somehow, but you just launch your attack.]</color>";
		
		// An empty link list marks where the conversation ends. None of the three outcomes rejoins
		// the main line.
		linksList = new List<DialogueLink>() {}; //end node
		DialogueNode warningOption0Start = new DialogueNode(node, sentence, false, linksList, protagonistPortraitPath, gameDataScript.allAlliesContainerList[0].characterName, 0);
		speakerDialogueList.Add(warningOption0Start);
		node++;

		
		sentence = "<color=cyan>[The shot shatters the lazy suburban calm. The unexpected direction of the attack puts the mafia on the back foot. A haggard, nearly naked man staggers out the front door, roaring and blazing away at the mobsters with a large pistol.]</color>";
		
		linksList = new List<DialogueLink>() {}; //end node
		List<DialogueEffect> warningOption1effectsList = new List<DialogueEffect>();
		// The warning-shot outcome attaches a single effect, passed through the constructor
		// overload that takes an effect list.
		DialogueEffect suspendAttackMusicEffect = new DialogueEffect(true, false, 0, 0, -1);
		warningOption1effectsList.Add(suspendAttackMusicEffect);
		DialogueNode warningOption1Start = new DialogueNode(node, sentence, false, linksList, protagonistPortraitPath, gameDataScript.allAlliesContainerList[0].characterName, 0, -1, warningOption1effectsList, -1);
		speakerDialogueList.Add(warningOption1Start);
		node++;
		
		
		sentence = "<color=cyan>[The shot shatters the lazy suburban calm, and wings the mafia plumber. The unexpected direction of the attack puts the mafia on the back foot. A haggard, nearly naked man staggers out  the front door, roaring and blazing away at the mobsters with a large pistol.]</color>";
		
		linksList = new List<DialogueLink>() {}; //end node
		List<DialogueEffect> warningOption2effectsList = new List<DialogueEffect>();
		DialogueEffect suspendAttackMusicEffect2 = new DialogueEffect(true, false, 0, 0, -1);
		// The firearms outcome carries two effects: the damage effect first, then one built like
		// the warning shot's effect. The damage effect receives hitPos as its final argument.
		DialogueEffect warningOptionDamageEffect = new DialogueEffect(true, true, 1, 33, hitPos);
		warningOption2effectsList.Add(warningOptionDamageEffect);
		warningOption2effectsList.Add(suspendAttackMusicEffect2);
		
		// Logs the damage amount as stored on the effect, showing the value the constructor
		// recorded.
		Debug.Log("MissionDialogueDatabase.GetTheHitPreMission. Damage: " + warningOptionDamageEffect.damageAmount);
		
		DialogueNode warningOption2Start = new DialogueNode(node, sentence, false, linksList, protagonistPortraitPath, gameDataScript.allAlliesContainerList[0].characterName, 0, -1, warningOption2effectsList, -1);
		speakerDialogueList.Add(warningOption2Start);
		node++;

		// The node list is handed over complete, with ids running from 0 without gaps so that each
		// id matches the node's index in the list.
		MissionDialogue dialogueToReturn = new MissionDialogue(speakerDialogueList, startPos, startRot);
		
		return dialogueToReturn;
	}
	
	/// <summary>
	/// Builds the grave-robbing scene between two cult members at an opened coffin. Eight fixed
	/// lines alternate between the two speakers, and this scene has no ally-dependent lines, so the
	/// choice always lands on node 8. The Presence option leads to node 9, which continues to the
	/// end node 10; the plain assault jumps past both to node 11.
	/// </summary>
	public MissionDialogue GetGraveRobbersPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
	{
		List<DialogueNode> speakerDialogueList = new List<DialogueNode>();
		string protagonistPortraitPath = "CharacterPortraits/ProtagonistPortrait";
		
		// speakerPositions[0] is read as the fanatic and speakerPositions[1] as the acolyte, in
		// the order of this list.
		List<int> requiredSpeakers = new List<int>() {2, 0};
		List<int> requiredVigilanteIDs = new List<int>() {-1, -1};
		
		List<int> speakerPositions = GetSpeakerPositions(gameDataScript.currentLevelCriminalContainerList[0].gangNo, gameDataScript.currentLevelCriminalContainerList, requiredSpeakers, requiredVigilanteIDs, cmtsIn, false);

		speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, gameDataScript.currentLevelCriminalContainerList);
		
		int firstPos = speakerPositions[0];
		string fanatic = gameDataScript.currentLevelCriminalContainerList[firstPos].characterName;
		string fanaticPortrait = gameDataScript.currentLevelCriminalContainerList[firstPos].portraitLocation;
		// Both genders are kept because the narration refers to each speaker with that speaker's
		// own pronouns.
		int firstGender = gameDataScript.currentLevelCriminalContainerList[firstPos].gender;

		
		int secondPos = speakerPositions[1];
		string acolyte = gameDataScript.currentLevelCriminalContainerList[secondPos].characterName;
		string acolytePortrait = gameDataScript.currentLevelCriminalContainerList[secondPos].portraitLocation;
		int secondGender = gameDataScript.currentLevelCriminalContainerList[secondPos].gender;
		
		Debug.Log("MissionDialogueDatabase.GetGraveRobbersPreMissionDialogue. Fanatic position: " + firstPos + " acolyte position: " + secondPos);
		
		// Each mission uses its own fixed start position and rotation; only these values and the
		// nodes differ in what is handed to MissionDialogue.
		Vector3 startPos = new Vector3(13.6f, 9.0f, -20.5f);
		Vector3 startRot = new Vector3(45.0f, 135f, 0.0f);

		Debug.Log("MissionDialogueDatabase.GetGraveRobbersPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requiredSpeakers.Count);
		
		int node = 0;

		// The opening line is spoken by the acolyte, so its pronouns come from secondGender.
		string sentence = "<color=cyan>[The churcher's bordering on exhaustion, sweating heavily, chest heaving. Good. " + Enums.personalPronounsUpper[secondGender] + " holds up " + Enums.possessivePronounsLower[secondGender] + " hands plaintively.]</color>\n\nThis is your fault, asshole. Look at these blisters. I told you we should knock over some other graveyard, preferably one where the tombs aren't covered in THREE INCHES OF FUCKING CONCRETE.";
		
		List<DialogueLink> linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		// Both speakers in this scene pass the position taken from speakerPositions as their
		// speaker position.
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, acolytePortrait, acolyte, 1, secondPos, -1));
		node++;

		sentence = "<color=cyan>[The venting doesn't trouble the operation's mastermind. " + Enums.personalPronounsUpper[firstGender] + " seems to drift on an aura of serene, buddha eyed calm. Probably riding the slow burn tail of an elysium kick.]</color>\n\nThe path of the righteous is not an easy one, friend. Besides, we have just unearthed our first prize, have we not?";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, fanaticPortrait, fanatic, 1, firstPos, -1));
		node++;

		sentence = "<color=cyan>[The mastermind turns to the coffin's inhabitant, draws back. It looks like something from the set of Tales From The Crypt. Panic notes pierce the shroud of chemically induced calm.]</color>\n\nShit... it... it looks... like a zombie.";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, fanaticPortrait, fanatic, 1, firstPos, -1));
		node++;

		sentence = "He's been dead since 1986. Of course he looks like a zombie. The fuck did you expect? The smell of fragrent lillies and a hollywood smile? This is your gig... see what he's got on him.";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, acolytePortrait, acolyte, 1, secondPos, -1));
		node++;

		sentence = "<color=cyan>[The cultist closes in tenatively, as if afraid of waking the corpse. Takes a bracing lungful of rancid air, splutters, and sets to work rifling the corpse's pockets, or what's left of them.]</color>";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, fanaticPortrait, fanatic, 1, firstPos, -1));
		node++;
		
		sentence = "Well? What you get.";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, acolytePortrait, acolyte, 1, secondPos, -1));
		node++;

		sentence = "A pocket size kama sutra. Not quite mint condition. And a picture of a Doberman Pinscher, which may or may not be called Mr Lucky. Not a bad haul.";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, fanaticPortrait, fanatic, 1, firstPos, -1));
		node++;

		sentence = "<color=cyan>[A surge of blood darkens the churcher's neck to the colour of murder and spreads into " + Enums.possessivePronounsLower[secondGender] + " face.]</color>\n\nWanna estimate the net worth of these items?";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, acolytePortrait, acolyte, 1, secondPos, -1));
		node++;

		// As in the other scenes, the choice node's sentence is empty and its links carry the
		// text.
		sentence = string.Empty;

		// The Presence option goes to node + 1, and the assault option skips to node + 3, past the
		// two nodes of the imitation branch. Adding a node to that branch would require raising
		// the + 3 to match.
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1, "[Presence] Imitate the corpse", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 1), 1)), new DialogueLink(node + 3, "Begin the assault!")};
		DialogueNode warningOption0 = new DialogueNode(node, sentence, true, linksList, protagonistPortraitPath, gameDataScript.allAlliesContainerList[0].characterName, 0);
		speakerDialogueList.Add(warningOption0);
		node++;

		// Unlike the other outcomes, this node is not an end node: it links on to the wail
		// narration, which is node + 2 counted from the choice.
		sentence = "<color=cyan>[Your hand tightens around your throat, constricting vocal chords, as you prepare to muster your best voice from the grave.]</color>\n\nHey, I appreciate you guys lettin' me out and all, but you better gimme the fuckin' book back.";
		
		linksList = new List<DialogueLink>() { new DialogueLink(node + 1)};
		
		DialogueNode warningOption0Start = new DialogueNode(node, sentence, false, linksList, protagonistPortraitPath, gameDataScript.allAlliesContainerList[0].characterName, 0);
		speakerDialogueList.Add(warningOption0Start);
		node++;

		sentence = "<color=cyan>[A unified wail fills the graveyard. The churchers fling themselves from the coffin as if thrown by a bomb blast.  What little organisation the churchers possessed is gone. Time to hit them.]</color>\n\nAnd get me a fuckin' burger when you're at it. I'm withering away to nothing here.";
		
		linksList = new List<DialogueLink>() {}; //end node

		List<DialogueEffect> warningOption1OneEffectsList = new List<DialogueEffect>();
		// The wail ending attaches an effect built with the same arguments as the warning-shot
		// effect in the hit scene.
		DialogueEffect suspendAttackMusicEffect = new DialogueEffect(true, false, 0, 0, -1);
		warningOption1OneEffectsList.Add(suspendAttackMusicEffect);
		
		DialogueNode warningOption1Start = new DialogueNode(node, sentence, false, linksList, protagonistPortraitPath, gameDataScript.allAlliesContainerList[0].characterName, 0, -1, warningOption1OneEffectsList, -1);
		speakerDialogueList.Add(warningOption1Start);
		
		node++;

		// Reached only from the assault option. It carries no effects, unlike the wail ending of
		// the Presence branch.
		sentence = "If there's something you could do to tip the odds in your favour, you can't think of it. Time to get stuck in.";
		
		linksList = new List<DialogueLink>() {}; //end node

		DialogueNode warningOption0End = new DialogueNode(node, sentence, false, linksList, protagonistPortraitPath, gameDataScript.allAlliesContainerList[0].characterName, 0);
		speakerDialogueList.Add(warningOption0End);
		node++;
		
		MissionDialogue dialogueToReturn = new MissionDialogue(speakerDialogueList, startPos, startRot);
		
		return dialogueToReturn;
	}
	
	
	/// <summary>
	/// Builds the bootlegging scene between a hitman and an enforcer among liquor crates. Five
	/// fixed lines put the choice at node 5. Choosing to laugh ends at node 6 with two effects
	/// attached. The Presence branch instead runs through nodes 7 to 11 and ends at node 12. The
	/// node for the breaking bottle, node 11, carries a stun effect aimed at the enforcer through a
	/// criminal ID.
	/// </summary>
	public MissionDialogue GetBootleggersPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
	{
		List<DialogueNode> speakerDialogueList = new List<DialogueNode>();
		string protagonistPortraitPath = "CharacterPortraits/ProtagonistPortrait";
		
		// The first entry is read as the hitman and the second as the enforcer, following how
		// speakerPositions is used below.
		List<int> requiredSpeakers = new List<int>() {1, 2};
		List<int> requiredSpecificVigilanteIDs = new List<int>() {-1, -1};
		
		List<int> speakerPositions = GetSpeakerPositions(gameDataScript.currentLevelCriminalContainerList[0].gangNo, gameDataScript.currentLevelCriminalContainerList, requiredSpeakers, requiredSpecificVigilanteIDs, cmtsIn, false);

		speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, gameDataScript.currentLevelCriminalContainerList);
		
		int hitPos = speakerPositions[0];
		int hitman = gameDataScript.currentLevelCriminalContainerList[speakerPositions[0]].gender;
		string hitMan = gameDataScript.currentLevelCriminalContainerList[hitPos].characterName;
		string hitManPortrait = gameDataScript.currentLevelCriminalContainerList[hitPos].portraitLocation;
		
		
		string hitShe = Enums.personalPronounsUpper[hitman];
		string hitHer = Enums.possessivePronounsLower[hitman];

		int enforcerPos = speakerPositions[1];
		// The enforcer's criminalID is kept for the stun effect near the end of the scene.
		int enforcerCharacterID = gameDataScript.currentLevelCriminalContainerList[speakerPositions[enforcerPos]].criminalID;
		int enforcer = gameDataScript.currentLevelCriminalContainerList[speakerPositions[enforcerPos]].gender;
		string enforcerName = gameDataScript.currentLevelCriminalContainerList[enforcerPos].characterName;
		string enforcerPortrait = gameDataScript.currentLevelCriminalContainerList[enforcerPos].portraitLocation;
		
		Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Hitman position: " + hitPos + " enforcer position: " + enforcerPos);
		
		Vector3 startPos = new Vector3(17.43f, 6.0f, -20.2f);
		Vector3 startRot = new Vector3(45.0f, 90f, 0.0f);

		Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requiredSpeakers.Count);
		
		int node = 0;

		string sentence = "I don't get it. I can go to any bar and get me some hooch. Why we doing this?";
		
		List<DialogueLink> linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		// Enforcer lines pass a literal 1 as speaker position and hitman lines pass 0, instead of
		// the positions read above.
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, enforcerPortrait, enforcerName, 1, 1, -1));
		node++;


		sentence = "Jesus, not this again. Already told you, so the boss don't have to pay tax for the privilege of pouring it down the shmucks' throats.";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, hitManPortrait, hitMan, 1, 0, -1));
		node++;

		sentence = "I don't even pay taxes. Least I don't think I do. What's the deal with that?";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, enforcerPortrait, enforcerName, 1, 1, -1));
		node++;

		// The narration uses the hitman's possessive pronoun twice, both times from hitHer
		// computed earlier.
		sentence = "<color=cyan>[The assassin groans, lowers " + hitHer + " head, begins kneading " + hitHer + " temples. You can almost feel the dull warning thuds of a headache coming into full bloom from here.]</color>\n\nI dunno. You think maybe there's a pattern in there somewhere? Aww... fuck this and fuck you. I need a drink.";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, hitManPortrait, hitMan, 1, 0, -1));
		node++;

		sentence = "<color=cyan>[The enforcer seems oddly wounded at the outburst. The blade in the heart expression is so out of place on the big, dumb, wrecking ball face that... oh god... it's hilarious....]</color>";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, enforcerPortrait, enforcerName, 1, 1, -1));
		node++;
		
		sentence = string.Empty;

		// node + 1 is the failure outcome, reached by choosing to laugh. node + 2 is the
		// Presence-gated success that continues the scene. The two outcome nodes must stay
		// appended in that order.
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1, "Let it all out."), new DialogueLink(node + 2, "[Presence] Lock down the laughter", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 1), 1))};
		DialogueNode warningOption0 = new DialogueNode(node, sentence, true, linksList, protagonistPortraitPath, gameDataScript.allAlliesContainerList[0].characterName, 0);
		speakerDialogueList.Add(warningOption0);
		node++;

		// The failure outcome ends the conversation at once.
		sentence = "<color=cyan>[It's no good. You flat out can't hold back the laughter, no more than you could control a speeding truck on an ice rink. You don't see the assassin reach for the piece. It's just there, in " + hitHer + " hand, and it's pointed at you. The enforcer lets out a bull roar and charges, while other hands frantically reach for weapons.]</color>";
		
		linksList = new List<DialogueLink>() {}; //end node
		
		List<DialogueEffect> option0failEffectsList = new List<DialogueEffect>();
		// This effect is built with false as its first argument, unlike the similarly named
		// effects in the other two scenes. It is followed in the list by the effect stored as
		// fightEffect.
		DialogueEffect suspendAttackMusicEffect = new DialogueEffect(false, false, 0, 0, -1);
		DialogueEffect fightEffect = new DialogueEffect(6, 0);
		option0failEffectsList.Add(suspendAttackMusicEffect);
		option0failEffectsList.Add(fightEffect);
		
		DialogueNode warningOption0Start = new DialogueNode(node, sentence, false, linksList, protagonistPortraitPath, gameDataScript.allAlliesContainerList[0].characterName, 0, -1, option0failEffectsList, -1);
		speakerDialogueList.Add(warningOption0Start);
		node++;

		// The success outcome rejoins the scripted exchange instead of ending, so every remaining
		// node is reachable only through the Presence option.
		sentence = "<color=cyan>[You studiously avoid looking at the sore enforcer, and strong arm the threatening laughter under control.]</color>";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		DialogueNode warningOption1OneStart = new DialogueNode(node, sentence, false, linksList, protagonistPortraitPath, gameDataScript.allAlliesContainerList[0].characterName, 0, -1);
		speakerDialogueList.Add(warningOption1OneStart);
		
		node++;


		sentence = "<color=cyan>[The assassin expertly jimmies a crate with a knife that's been put to less innocent work, reaches in, removes an elaborately sculpted green bottle.]</color>";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, hitManPortrait, hitMan, 1, 0, -1));
		node++;

		sentence = "<color=cyan>[The hurt expression stretches to concern, almost panic, at the sight of a bottle of green fairy.]</color>\n\nWouldn't touch that stuff, if I were you. No way. There was this Dutch guy I heard of, Gogo Van, or something, who drank this and it turned him into an artist, except he used crayons instead of paint, and sometimes stole kids' paintings off fridges and passed them off as his own in exhib... exhib....";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, enforcerPortrait, enforcerName, 1, 1, -1));
		node++;


		sentence = "<color=cyan>[The enforcer takes another swing at it, shrugs, forges on enthusiastically.]</color>\n\nExhib... This one time, he had so much of that stuff that he woke up in a tree and found he'd cut his nose off. ";
		
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, enforcerPortrait, enforcerName, 1, 1, -1));
		node++;

		sentence = "<color=cyan>[The assassin raises the bottle, brings it down over the enforcer's head in a twinkling, 80 proof, exploding chandelier of green liquor and glass.]</color>";
		linksList = new List<DialogueLink>() {new DialogueLink(node + 1)};

		List<DialogueEffect> bottleBreakEffectsList = new List<DialogueEffect>();
		// The stun effect is given enforcerCharacterID, which is a criminalID rather than a list
		// position.
		DialogueEffect stunEffect = new DialogueEffect(5, enforcerCharacterID);
		bottleBreakEffectsList.Add(stunEffect);
		// This node uses a constructor overload that takes the effects list directly after the
		// speaker position.
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, hitManPortrait, hitMan, 1, 0, bottleBreakEffectsList));
		node++;

		// The third-person pronouns in the closing narration come from the hitman's gender. This
		// node's empty link list ends the successful branch.
		sentence = "<color=cyan>[The assassin lets out a long sigh, puts the eye on the other mafiosi. The eye both encourages a more reflective work environment and serves to remind them of what " + Enums.personalPronounsLower[hitman] + " does for a living. With business taken care of, and everything right in " + Enums.possessivePronounsLower[hitman] + " world, " + Enums.personalPronounsLower[hitman] + " reaches for another bottle].</color>";
		linksList = new List<DialogueLink>() {}; //end node
		speakerDialogueList.Add(new DialogueNode(node, sentence, false, linksList, hitManPortrait, hitMan, 1, 0));
		node++;

		// Nodes 0 to 12 are handed over in id order along with this mission's start position and
		// rotation.
		MissionDialogue dialogueToReturn = new MissionDialogue(speakerDialogueList, startPos, startRot);
		
		return dialogueToReturn;
	}

}
