/*
 * Builds three scripted encounter conversations, each as a list of dialogue nodes wrapped in a
 * MissionDialogue. Nodes get their ids from a running counter and point onward by id, so a
 * conversation is a small graph that ends wherever a node has no links. The two encounters that
 * voice enemies first ask GetSpeakerPositions for suitable criminals in the current level.
 * MoveSpeakersToStartOfCriminalContainerList then gives the indices that the dialogue uses to read
 * those criminals' names, portraits and genders. The nested Common.CriminalAttributes constant
 * sets the damage value for one of the Caia branch effects.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MissionDialogueDatabase: MonoBehaviour
{
	/// <summary>
	/// Builds a linear ten-node exchange with ids 0 to 9, where every node links to the next one
	/// and the last node ends it. Unlike the other two methods, it does not pick any speakers from
	/// the criminal list.
	/// </summary>
	public MissionDialogue GetEdgarEncounterPostMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn)
	{
		List<DialogueNode> nodes = new List<DialogueNode>();
		string playerProtrait = "CharacterPortraits/ProtagonistPortrait";
		// The first entry of allAlliesContainerList supplies the protagonist's display name, so
		// that list must hold at least one character before any dialogue here is built.
		string playerName = gameDataScript.allAlliesContainerList[0].characterName;
		string edgarProtrait = "CharacterPortraits/Edgar Kowalski";
		string lordOfFlameName = "Lord of Flame";
		string edgarName = "Edgar Kowalski";
		
		List<CharacterContainer> currentLevelCriminalContainerList = gameDataScript.currentLevelCriminalContainerList;
		
		Vector3 camStartLoc = new Vector3 (3.3f, 6f, -17.55f);
		Vector3 camStartRot = new Vector3 (45f, 135f, 0f);
		
		// n is both a node's id and its position in nodes, and each link targets an id computed
		// from n. Nodes must be added in the same order that n increases, or the links will point
		// at the wrong lines.
		int n = 0;
		string dialogueIn = "<color=cyan>[On closer inspection, you realise that this man is wearing a Reiker City Fire Department Jacket. This just keeps getting weirder.]\n\n</color>The churchers really don't like you. I'd like you to tell me why.";
		List<DialogueLink> links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerProtrait, playerName, 0, -1, -1));
		n += 1;

		dialogueIn = "I'll show you. Just give it a sec.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		// The same portrait is shown under the name "Lord of Flame" until the node at id 3, where
		// the speaker name switches to Edgar's real name. The Vector2 argument appears only on ids
		// 1 to 3 and steps its first component 0, 1, 2.
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, edgarProtrait, lordOfFlameName, 0, -1, new Vector2 (0f, 4f), -1));
		n += 1;

		dialogueIn = "<color=cyan>[The ground shakes, your ears pop, and you are instantly bathed in a wave of heat that evokes images of sun baked pyramids. The Lord of Flame does not flinch.]</color>";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerProtrait, playerName, 0, -1, new Vector2 (1f, 4f), -1));
		n += 1;

		dialogueIn = "<color=cyan>[He's talking to you, but his attention is firmly fixed on his handiwork.]</color>\n\nName's Edgar. The council must have sent you as support? Have they provided you with details on my next assignment?";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, edgarProtrait, edgarName, 0, -1, new Vector2 (2f, 4f), -1));
		n += 1;

		dialogueIn = "Hold up. Details on your next assignment? The Council?";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerProtrait, playerName, 0, -1));
		n += 1;
		
		dialogueIn = "Oh, you're not from the Council. Plausible deniability. I like that.\n\n<color=cyan>[Edgar offers you a theatrical wink.]</color>";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, edgarProtrait, edgarName, 0, -1));
		n += 1;
		
		dialogueIn = "Sure, you don't know anything about the council of earth defenders. You know, the ones protecting the earth from a devastating alien invasion. I've been destroying the outposts of their human agents for months now. They're sending out signals from these places to an alien god from another dimension.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, edgarProtrait, edgarName, 0, -1));
		n += 1;
		
		dialogueIn = "....";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerProtrait, playerName, 0, -1));
		n += 1;
		
		dialogueIn = "The aliens have to like, triangulate the signals or something. If they do it's good bye Reiker City and goodbye Earth.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, edgarProtrait, edgarName, 0, -1));
		n +=1;
		
		dialogueIn = "<color=cyan>[A deep sadness comes over you. This man should be getting help, not fighting for a phantom cause. In practical terms, you aren't going to be able to persuade him to stop, or get help, until you can connect with him. For the time being, it would likely be safer for everyone if you can keep an eye on him, and rein in the worst excesses of his behaviour.]</color>";
		// No link is added here, so id 9 has an empty link list and the conversation ends on it.
		links = new List<DialogueLink> ();
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerProtrait, playerName, 0, -1));
		n +=1;
		
		MissionDialogue mdOut = new MissionDialogue (nodes, true, false, true, true);
		return mdOut;
	}
	
	/// <summary>
	/// Runs a linear exchange of 18 nodes (ids 0 to 17) between Caia and two enemy speakers. It
	/// then reaches a choice node at id 18 whose three options lead to three one-node endings at
	/// ids 19, 20 and 21.
	/// </summary>
	public MissionDialogue GetCaiaEncounterPreMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn)
	{
		List<DialogueNode> nodes = new List<DialogueNode>();
		string playerProtrait = "CharacterPortraits/ProtagonistPortrait";
		string playerName = gameDataScript.allAlliesContainerList[0].characterName;
		string caiaProtrait = "CharacterPortraits/Caia Winters";
		string caiaName = "Caia Winters";
		
		List<CharacterContainer> critters = gameDataScript.currentLevelCriminalContainerList;
		
		// These two lists are read in parallel, one entry per speaker. Two entries here ask for
		// two speakers, and the returned list is then read at indices 0 and 1.
		List<int> requiredTiles = new List<int>(){0,0};
		List<int> alignments = new List<int>(){0,1};
		
		// The gang number comes from the first criminal in the current level list, so that list
		// must be non-empty.
		List<int> speakerPositions = GetSpeakerPositions(critters[0].gangNo, critters, requiredTiles, alignments, cmtsIn, false);
		// The moved positions are the indices used from here on. Every name, portrait, gender and
		// effect target for the speakers is read through them, not through the original
		// speakerPositions.
		List<int> speakerPositionsMoved = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, critters);
		
		int churcherOne = speakerPositionsMoved[0];
		string nameOne = critters[churcherOne].characterName;
		string portraitOne = critters[churcherOne].portraitLocation;
		// genderOne is later used as an index into Enums.brotherSisterLower,
		// possessivePronounsLower and personalPronounsLower. It must therefore fall within the
		// bounds of all three arrays.
		int genderOne = critters[churcherOne].gender;
		
		int churcherTwo = speakerPositionsMoved[1];
		string nameTwo = critters[churcherTwo].characterName;
		string portraitTwo = critters[churcherTwo].portraitLocation;
		int genderTwo = critters[churcherTwo].gender;
		
		Vector3 camStartLoc = new Vector3 (23.8f, 9f, -32.57f);
		Vector3 camStartRot = new Vector3 (45f, 45f, 0f);
		
		Debug.Log ("MissionDialogueDatabase.GetEdgarPreEncounter. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requiredTiles.Count);
		
		int n = 0;
		string dialogueIn = "<color=cyan>[The cultists watch the sports car swing in to the abandoned lot and come to a stop. The door swings open. Out steps a fender bender blonde. As she strides toward the churchers, you almost swear you can hear a squealing sax monologue resting on a down-tempo jazz beat.]</color>";
		List<DialogueLink> links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerProtrait, playerName, 0, -1));
		n += 1;
		
		dialogueIn = "<color=cyan>[The first churcher looks almost as friendly as a rabid Doberman.]</color>\n\nThe hell kept you?";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, portraitOne, nameOne, 1, -1));
		n += 1;
		
		dialogueIn = "<color=cyan>[She turns to the deserted road, then casually back to the churcher.]</color>\n\nTraffic.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, caiaProtrait, caiaName, 0, -1));
		n += 1;
		
		// The second churcher is speaking but addresses the first one, so the sibling word comes
		// from genderOne rather than genderTwo.
		dialogueIn = "<color=cyan>[The second churcher is more serene, which in your experience means more dangerous.]</color>\n\nIt matters not, " + Enums.brotherSisterLower[genderOne] + ". She is here, and we are here, and our sacred task will soon be complete. You have something for us?";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, portraitTwo, nameTwo, 1, -1));
		n += 1;
		
		dialogueIn = "Sure. Got something for me?";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, caiaProtrait, caiaName, 0, -1));
		n += 1;
		
		dialogueIn = "Broadly speaking, yes.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, portraitTwo, nameTwo, 1, -1));
		n += 1;
		
		dialogueIn = "How about specifically speaking?";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, caiaProtrait, caiaName, 0, -1));
		n += 1;
		
		dialogueIn = "Specifically speaking, beating the crap out of you would really make my day.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, portraitOne, nameOne, 1, -1));
		n += 1;
		
		dialogueIn = "We assumed, given the quantity of product we are purchasing and the spiritual nature of our venture you would be willing to provide a discount.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, portraitTwo, nameTwo, 1, -1));
		n += 1;
		
		dialogueIn = "Not feeling very spiritual today. How about you get me some of that Elysium you guys use. That's why you want this stuff, right? To make Elysium?";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, caiaProtrait, caiaName, 0, -1));
		n += 1;
		
		// The narration describes the first churcher, so all three pronoun lookups use genderOne.
		dialogueIn = "<color=cyan>[The cultist seems to forget " + Enums.possessivePronounsLower[genderOne] + " hostility, perhaps because first time in " + Enums.possessivePronounsLower[genderOne] + " life, " + Enums.personalPronounsLower[genderOne] + "'s actually in a position to answer a question]</color>\n\nYeah, we...";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, portraitOne, nameOne, 1, -1));
		n += 1;
		
		dialogueIn = "<color=cyan>[The second churcher quickly cuts in.]</color>\n\nWhat do you know of Elysium?";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, portraitTwo, nameTwo, 1, -1));
		n += 1;
		
		dialogueIn = "Heard that it kicks like a mule and courses through the blood for hours. Sounds like a party, but impossible to source. So how about it?";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, caiaProtrait, caiaName, 0, -1));
		n += 1;
		
		dialogueIn = "<color=cyan>[Switch up. She's not a dealer. Not too many journalists with a death wish and a spare case of product laying around. A narc and operating without backup. At least any she's aware of.]</color>";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerProtrait, playerName, 0, -1));
		n += 1;
		
		dialogueIn = "We don't got any on us. We get some every...";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, portraitOne, nameOne, 1, -1));
		n += 1;
		
		dialogueIn = "My " + Enums.brotherSisterLower[genderOne] + " is trying to inform you that Elysium is only available to the faithful.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, portraitTwo, nameTwo, 1, -1));
		n += 1;
		
		dialogueIn = "<color=cyan>[She hesitates. Knows she's pushing it.]</color>\n\nMaybe I could be persuaded to be spiritual. What does it take to get in?";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, caiaProtrait, caiaName, 0, -1));
		n += 1;
		
		dialogueIn = "We came here to do business, yet your interest is directed very specifically elsewhere. You leave us no choice but to search you for a recording mechanism. Rest assured, if there is none, no harm will come to you and our business can proceed.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, portraitTwo, nameTwo, 1, -1));
		n += 1;
		
		// The choice node at id 18 has empty text and the true flag, and its options come from the
		// link labels. Its links go to n+1, n+2 and n+3, which are ids 19, 20 and 21, so the next
		// three nodes must be added in exactly that order.
		string dialogueChoice = string.Empty;
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1, "Attack the Churchers"));
		// Both skill-gated options carry a DialogueAdvantageRequisite. Its check value comes from
		// GetDialogueSkillCheckValue for that skill with a second argument of 1, while the Ray
		// Case choice uses 0.
		links.Add (new DialogueLink (n + 2, "[Firearms] Open Fire on the Churchers", new DialogueAdvantageRequisite ((int)Enums.dialogueEffectRequirements.Skill, (int)Enums.charSkillsEnum.Firearms, GetDialogueSkillCheckValue ((int)Enums.charSkillsEnum.Firearms, 1), 1)));
		links.Add (new DialogueLink (n + 3, "[Bypass] Reposition", new DialogueAdvantageRequisite ((int)Enums.dialogueEffectRequirements.Skill, (int)Enums.charSkillsEnum.Bypass, GetDialogueSkillCheckValue ((int)Enums.charSkillsEnum.Bypass, 1), 1)));
		DialogueNode mdnChoice1 = new DialogueNode (n, dialogueChoice, true, links, playerProtrait, playerName, 0, -1);
		nodes.Add (mdnChoice1);
		n += 1;
		
		dialogueIn = "<color=cyan>[Enough time on the side-lines. Time to get stuck in.]</color>";
		links = new List<DialogueLink> ();
		// Id 19 is the plain attack ending. Its empty link list ends the dialogue here, and the
		// same holds for ids 20 and 21.
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerProtrait, playerName, 0, -1));
		n += 1;
		
		List<DialogueEffect> deL = new List<DialogueEffect>();
		// The effect targets speakerPositionsMoved[0], the same criminal as churcherOne. It uses
		// Common.CriminalAttributes.Trait_AttackDamageMod, which is 20, as its amount.
		DialogueEffect de = new DialogueEffect(true, true, 1, Common.CriminalAttributes.Trait_AttackDamageMod, speakerPositionsMoved[0]);
		deL.Add(de);
		dialogueIn = "<color=cyan>[You draw, aim, fire. The shot connects, but not as well as you'd hoped. The churcher roars and charges.]</color>";
		links = new List<DialogueLink> ();
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerProtrait, playerName, 0, -1, deL));
		n += 1;
		
		List<DialogueEffect> de2L = new List<DialogueEffect>();
		// The Bypass ending carries a reposition effect with argument 2 instead of a damage
		// effect.
		DialogueEffect de2 = new DialogueEffect((int)Enums.dialogueEffectType.Reposition, 2);
		de2L.Add (de2);
		dialogueIn = "<color=cyan>[You act quickly, making the most of the gap in the action to close in on the engagement.]</color>";
		links = new List<DialogueLink> ();
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerProtrait, playerName, 0, -1, de2L));
		n += 1;
		
		// Only this encounter passes the camera start position and rotation into the
		// MissionDialogue constructor.
		MissionDialogue mdOut = new MissionDialogue (nodes, camStartLoc, camStartRot, true, true, false, true);
		return mdOut;
	}
	
	
	/// <summary>
	/// Builds Ray Case's post-fight conversation and reads one enforcer from the current level
	/// list. Its choice node at id 5 splits into two paths that meet again at id 8, and id 9 ends
	/// the conversation.
	/// </summary>
	public MissionDialogue GetRayCaseEncounterPostDialogue (int gangNoIn, CityMapTileScript cmtsIn)
	{
		List<DialogueNode> nodes = new List<DialogueNode>();
		string playerPortrait = "CharacterPortraits/ProtagonistPortrait";
		string playerName = gameDataScript.allAlliesContainerList[0].characterName;
		string casePortrait = "CharacterPortraits/Ray Case";
		
		
		List<CharacterContainer> critters = gameDataScript.currentLevelCriminalContainerList;
		Debug.Log ("MissionDialogueDatabase.GetTooManyQuestionsPreMissionDialogue. Number of criminals: " + critters.Count);
		
		// One entry each means one speaker is requested, with tile 2 and alignment -1.
		List<int> requiredTiles = new List<int>(){2};
		List<int> alignments = new List<int>(){-1};
		
		List<int> speakerPositions = GetSpeakerPositions(critters[0].gangNo, critters, requiredTiles, alignments, cmtsIn, false);
		List<int> speakerPositionsMoved = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, critters);
		
		// Only this speaker's gender and start tile are used, and only for logging. None of Case's
		// lines take text from the enforcer's data.
		int enforcerPosition = speakerPositionsMoved[0];
		int gender = critters[enforcerPosition].gender;
		Debug.Log ("MissionDialogueDatabase.GetTooManyQuestionsPostMissionDialogue. Enforcer position: " + enforcerPosition + " required tile: " + critters[enforcerPosition].requiredStartTile + " gender: " + gender);
		Vector3 camStartLoc = new Vector3 (13.25f, 6f, -23f);
		Vector3 camStartRot = new Vector3 (45f, 0f, 0f);
		
		Debug.Log ("MissionDialogueDatabase.GetTooManyQuestionsPostMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requiredTiles.Count);
		int n = 0;
		string dialogueIn = "<color=cyan>[Blood runs down Case's face and drips to the ground. Right eye starting to blacken. Nose probably broken. Incongruously, he is grinning. He glances at the downed enforcer.]</color>\n\nSheesh, what are they feeding these guys? I know my way around a brawl, but this guy... I dunno. Appreciate the help. Name's Ray Case. ";
		List<DialogueLink> links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, casePortrait, "Ray Case", 4, -1));
		n += 1;
		
		dialogueIn = "Sam Contino.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerPortrait, playerName, 0, -1));
		n += 1;
		
		dialogueIn = "Nice fakie, pal.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, casePortrait, "Ray Case", 4, -1));
		n += 1;
		
		dialogueIn = "You always this suspicious?";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerPortrait, playerName, 0, -1));
		n += 1;
		
		dialogueIn = "Always. Occupational hazard when you spend your life sneaking around hotel room doors. Been hearing about an unusually attired guy bothering the mob. Why you doing it?";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, casePortrait, "Ray Case", 4, -1));
		n += 1;
		
		// The choice at id 5 has two options. "Explain your motivation" jumps to n+3 (id 8), the
		// player's explanation, and skips the wise-crack exchange. The Presence option goes to n+1
		// (id 6), then to id 7, then also lands on id 8.
		string dialogueChoice = string.Empty;
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 3, "Explain your motivation"));
		// This skill check passes 0 as the second argument to GetDialogueSkillCheckValue, while
		// the Caia options pass 1.
		links.Add (new DialogueLink (n + 1, "[Presence] Wise crack", new DialogueAdvantageRequisite ((int)Enums.dialogueEffectRequirements.Skill, (int)Enums.charSkillsEnum.Presence, GetDialogueSkillCheckValue ((int)Enums.charSkillsEnum.Presence, 0), 1)));
		DialogueNode mdnChoice1 = new DialogueNode (n, dialogueChoice, true, links, playerPortrait, playerName, 0, -1);
		nodes.Add (mdnChoice1);
		n += 1;
		
		dialogueIn = "I heard big, tough looking private detectives who are really teddy bears keep getting beaten up. Just wouldn't be able to sleep at night if I didn't do my bit. I was even thinking of adopting one.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerPortrait, playerName, 0, -1));
		n += 1;
		
		// An add-ally effect built with the values 4 and 2. The log reads the
		// numberEnemiesAffectedOrID field back so the ID it resolved to can be checked.
		DialogueEffect de = new DialogueEffect(false, true, Enums.DialogueEffectTypes.Effect_AddAlly, 4, 2);
		Debug.Log ("MissionDialogueDataBase. Effects ally id: " + de.numberEnemiesAffectedOrID);
		List<DialogueEffect> deL = new List<DialogueEffect>();
		deL.Add (de);
		dialogueIn = "Remind me to laugh on my day off. Adoption... well... if you can convince me this is about more than a revenge trip, generalised violent tendencies or a broken television, I might be willing to throw my hat in the ring.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		// The effect list is attached to id 7, which is reached only through the Presence branch.
		// The "Explain your motivation" link skips this node.
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, casePortrait, "Ray Case", 4, -1, deL, -1));
		n += 1;
		
		dialogueIn = "I'm unwilling to sit back and be a spectator of the escalating violence in the city. Good people are getting hurt. I know that cracking heads isn't a smart fix, but it's fast and it seems to work.";
		links = new List<DialogueLink> ();
		links.Add (new DialogueLink (n + 1));
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, playerPortrait, playerName, 0, -1));
		n += 1;
		
		dialogueIn = "<color=cyan>[Case absent mindedly sends a hand to test the integrity of his face, groans when he gets to the nose.]</color>\n\nGah! There goes my modelling career. Well, it's not every day you get to meet a bona fide idealist. Fair enough, count me in, so long as we work smart, and don't get too trigger happy.";
		links = new List<DialogueLink> ();
		// Id 9 has no links, so both branches end on this line.
		nodes.Add (new DialogueNode (n, dialogueIn, false, links, casePortrait, "Ray Case", 4, -1));
		n += 1;
		
		MissionDialogue mdOut = new MissionDialogue (nodes, true, false, true, true);
		return mdOut;
	}

	//damage percent of a dialogue shot that connects poorly (the neighbouring encounters use 20 for minor damage)
	public static class Common
	{
		/// <summary>
		/// This nested class holds the named value used by the Firearms ending in
		/// GetCaiaEncounterPreMissionDialogue.
		/// </summary>
		public static class CriminalAttributes
		{
			/// <summary>
			/// Changing this value changes the damage effect applied to the first churcher on the
			/// Firearms branch.
			/// </summary>
			public const int Trait_AttackDamageMod = 20;
		}
	}
}
