/*
 * Builds three scripted conversations and returns each as a MissionDialogue: a short narration
 * before the mission with Cuda, a conversation with Cuda after it, and a branching rooftop
 * encounter. Each method adds DialogueNode objects to a list in order and increments nodeIDNo
 * after each one, so a node's ID always equals its index in that list. DialogueLink targets refer
 * to those IDs. A node with an empty link list ends its conversation. Every method reads the first
 * entry of gameDataScript.allAlliesContainerList for the left speaker's name, so that collection
 * must already hold at least one character when any of these methods is called.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MissionDialogueDatabase : MonoBehaviour
{
	/// <summary>
	/// Returns a two-node narration on the left (protagonist) side. Node 0 links to node 1, and
	/// node 1 has no links, so the conversation stops there. The spotlight position and rotation
	/// declared below are passed to the MissionDialogue constructor along with the nodes.
	/// </summary>
	public MissionDialogue GetCudaPreMissionDialogue(CityMapTileScript cmtsIn)
	{
		List<DialogueNode> dialogueNodeList = new List<DialogueNode>();

		string msgLeftPortrait = "CharacterPortraits/ProtagonistPortrait";
		// Index 0 of the allies collection supplies the displayed name. An empty collection makes
		// this indexer throw before any node is built, and the same holds in the other two
		// methods.
		string msgLeftName = gameDataScript.allAlliesContainerList[0].characterName;

		// Camera or light placement data for this scene. It is used only as an argument to the
		// MissionDialogue constructor at the end of the method, so changing it affects only this
		// conversation.
		Vector3 dialogueSpotlightPos = new Vector3(7.384492f, 9.0f, -22.41551f);
		Vector3 dialogueSpotlightRot = new Vector3(45.0f, 45.0f, 0.0f);


		// nodeIDNo is the ID given to the next node and, because nodes are appended in creation
		// order, also its index in dialogueNodeList. Each block must increment it after Add, or
		// later IDs and nodeIDNo+1 link targets stop matching list positions.
		int nodeIDNo = 0;
		string textString = "<color=cyan>[The shove sends the old guy stumbling to his knees to a backing chorus of cold laughter. Could be nerves, the undercurrent of menace, or the feeling that you've been here before, but something about all this is riding up your spine, making your skin crawl.]</color>";
		// nodeIDNo+1 points at the node the next block will create, which is ID 1 here. A link
		// built this way is only valid if that next block actually exists.
		List<DialogueLink> linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo+1)};
		DialogueNode node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName, 0);
		dialogueNodeList.Add(node);
		nodeIDNo++;

		textString = "<color=cyan>[You shake the feeling off as best you can. If you make it though this, you can work on the naval gazing later...]</color>";
		// An empty link list gives this node nowhere to go, which makes node 1 the last node of
		// the pre-mission narration.
		linkList = new List<DialogueLink>() { };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName, 0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		// Wraps the node list with the spotlight vectors. This overload differs from the one used
		// for the post-mission dialogue.
		MissionDialogue returnMission = new MissionDialogue(dialogueNodeList, dialogueSpotlightPos, dialogueSpotlightRot);

		return returnMission;
	}
	/// <summary>
	/// Returns a ten-node linear conversation, IDs 0 to 9. Cuda (right side) and the protagonist
	/// (left side) take turns, with some speakers holding consecutive nodes. Every node except the
	/// last links to the one after it, so there is no branching and the player only advances.
	/// Unlike the other two methods, this MissionDialogue is built from the list and a true flag,
	/// with no spotlight vectors.
	/// </summary>
	public MissionDialogue GetCudaPostMissionDialogue(CityMapTileScript cmtsIn)
	{
		List<DialogueNode> dialogueNodeList = new List<DialogueNode>();

		string msgLeftPortrait = "CharacterPortraits/ProtagonistPortrait";
		string msgLeftName = gameDataScript.allAlliesContainerList[0].characterName;


		// The right speaker's name and portrait are fixed strings. Every Cuda node below reuses
		// them, so renaming the character only needs these two lines.
		string msgRightName = "Cuda";
		string msgRightPortrait = "CharacterPortraits/Cuda";

		List<CharacterContainer> multipleSpeakerContainers = gameDataScript.currentLevelCriminalContainerList;

		// These spotlight vectors are declared but are not passed to the MissionDialogue
		// constructor used at the end of this method.
		Vector3 dialogueSpotlightPos = new Vector3(5.86f, 9.0f, -22.94f);
		Vector3 dialogueSpotlightRot = new Vector3(45.0f, 45.0f, 0.0f);


		int nodeIDNo = 0;
		string textString = "<color=cyan>[On closer inspection, the man is more grizzled than geriatic. He looks the way Santa might, if he'd packed in the toy racket, lit out of Lapland with a biker gang, dieted on hard liqour and smokes, and just been paroled from a score.]</color>\n\nNice moves, kid. Remind me never to get on the wrong side of you.";
		List<DialogueLink> linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo+1) };
		// Node 0 alone uses the longer constructor overload with -1 and a Vector2 after the
		// trailing 0. The other nodes use the shorter forms, so only the opening node gets those
		// extra settings.
		DialogueNode node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName, 0, -1, new Vector2(0.0f, 1.0f));
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "<color=cyan>[His grin is a grimy yellow flash of sharp, predatory teeth. The twist of sarcasm in his voice is thick enough to trip over.]</color>\n\nIf you hadn't... intervened, well let's just say what was coming wouldn't have done the property values in this dump any favours.";  
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo+1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName, 0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "<color=cyan>[He draws a compact, heavily customised SMG from the interior of a jacket that might have been in fashion around the time of the Siege of Antwerp.]</color>\n\nI'd say you did those guys a solid. Good for you.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo+1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName, 0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "If there's ever been a more indirect expression of gratitude, I've never heard it. Good for you.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo+1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName, 0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "An expression of gratitude?\n\n<color=cyan>[He shrugs.]</color>\n\nWell, suit yourself.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo+1) };
		// This node and the later Cuda nodes call the overload without the trailing integer that
		// the earlier nodes pass as 0. The protagonist's nodes still pass 0 explicitly.
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "Going to tell me what's going on, or are you just going to keep bludgeoning me with the attitude?";

		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo+1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName, 0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "Sure, since we're old friends, why not. The mob... you're in their territory, and they think all they have to do to make you their property is take a leak on you. They sent over a couple of guys to bother me. I sent them back. Chilled. Now it seems like we've got some sort of thing going on.";

		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo+1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "You aren't coming across as worried.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo+1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName, 0);
		dialogueNodeList.Add(node);
		nodeIDNo++;

		textString = "Worried? About these small fry shitbirds? Ha! I'll hunker down for couple days. They'll send more knuckleheads, I'll send them back. They'll cut their losses eventually. Always do.They're businessmen on some primitive level, after all. Well, it's been a hoot, kid, but I gotta go. ";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo+1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "<color=cyan>[He starts, stops, turns back, flashes another of those awful grins.]</color>\n\nI like your style, kid. Beat the crap out of everyone first, don't even bother asking questions. Maybe you should try that some time – asking questions. Name's Cuda, by the by. If you're in the market for any... inventory, hit me up.";
		// Node 9 has an empty link list and ends the conversation. Adding lines after it means
		// giving this node a link to nodeIDNo+1.
		linkList = new List<DialogueLink>() { }; 
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		// The true argument selects the constructor without spotlight data. Nothing else in this
		// method configures the camera for this scene.
		MissionDialogue returnMission = new MissionDialogue(dialogueNodeList,true);

		return returnMission;
	}



	/// <summary>
	/// Returns a 27-node branching conversation with IDs 0 to 26. Two choice nodes create the
	/// branches. Node 6 leads either to the short failure path (nodes 7 to 9) or, through a gated
	/// option, to the talk-down sequence starting at node 10. Node 21 again offers the failure path
	/// at node 7 or a gated option leading to node 22 and on to the ending at node 26. The right
	/// speaker's displayed name stays "???" until he gives his name at node 13.
	/// </summary>
	public MissionDialogue GetPrecipiceNonCombatEncounter(int gangNoIn, CityMapTileScript cmtsIn)
	{
		List<DialogueNode> dialogueNodeList = new List<DialogueNode>();

		string msgLeftPortrait = "CharacterPortraits/ProtagonistPortrait";
		string msgLeftName = gameDataScript.allAlliesContainerList[0].characterName;

		// The right-side portrait is used from the speaker's first line. The full name in
		// msgRightName only appears once he introduces himself.
		string msgRightPortrait = "CharacterPortraits/Jason";
		string msgRightName = "Jason Wainwright";

		// Despite its name, this variable is the placeholder name shown for the right speaker
		// while he is unnamed. Nodes 3, 5, 8 and 11 pass it instead of msgRightName.
		string protagonist = "???";

		int leftVigilantePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
		int rightVigilantePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);

		Vector3 dialogueSpotlightPos = new Vector3(14.16f, 9.0f, -12.38f);
		// The second rotation component is 135 here, against 45 in the Cuda scenes. This gives
		// this scene its own orientation through the MissionDialogue constructor at the end.
		Vector3 dialogueSpotlightRot = new Vector3(45.0f, 135.0f, 0.0f);


		// The numbering rule is the same as in the other methods, but here two links further down
		// use offsets and one uses a literal ID. That makes insertions or deletions above node 22
		// riskier here than in the linear dialogues.
		int nodeIDNo = 0;
		string textString = "<color=cyan>[The kicked in doors and glass shard trail leads here. Instead of a break in crew, the night serves up a rooftop and a man and a toppled bottle of courage back and forthing, marking time with a clink at the end of each lazy arc.]</color>";
		List<DialogueLink> linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo+1)};
		DialogueNode node = new DialogueNode(nodeIDNo, textString, false, linkList,msgLeftPortrait,msgLeftName,0);
		dialogueNodeList.Add(node);
		nodeIDNo++;

		textString = "<color=cyan>[His foot slides over the threshold, trembles over nothing and everything, withdraws. Trying it on for size. Covertly, you place a call to emergency services.]</color>";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName, 0);
		dialogueNodeList.Add(node);
		nodeIDNo++;



		textString = "<color=cyan>[Sneak and grab's too risky. This all comes down to words: the right ones, the right way, at the right time.]</color>\n\nQuiet up here. Almost feels like being outside the city.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName, 0);
		dialogueNodeList.Add(node);
		nodeIDNo++;

		textString = "<color=cyan>[He twists to face you, instinctively stepping back from the ledge. Good. That's one in the right direction.]</color>\n\nDon't try to stop me. Stay back or I'll do it right now.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, protagonist,3);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "Not fast enough to reach you in time to stop you, and I'm not going to try. Just here to talk.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName,0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "<color=cyan>[He looks down, the lines of his face stretching and deepening as he considers his life and the end of it and the city spreading out below.]</color>\n\nYou...you think I'm a coward, don't you?";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, protagonist,3);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		// Node 6 is the first choice node. It has empty text and passes true where narrative nodes
		// pass false, and each of its links carries a label that shows the option text.
		textString = "";
		linkList = new List<DialogueLink>() 
		{ 
			new DialogueLink(nodeIDNo + 1, "Attempt to answer without worsening the situation"),
			new DialogueLink(nodeIDNo + 4, "[Presence] Answer without worsening the situation",
			new DialogueAdvantageRequisite(1,7,GetDialogueSkillCheckValue(7,1),1 ) )		
		};
		node = new DialogueNode(nodeIDNo, textString, true, linkList, msgLeftPortrait, msgLeftName,0);
		dialogueNodeList.Add(node);
		nodeIDNo++;

		// Node 7 starts the failure path. Node 21's first option also targets this node by its
		// literal ID.
		textString = "<color=cyan>[The pressure cooker situation and his directness back-foots you. Thoughts emergency eject until your mind is zen blank and the dead air grows until it howls. You start to speak, try to fill the void with words, try...]</color>";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName, 0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "A lunatic in a mask. You're probably more messed up than I am. You really believe you have something worthwhile to say? Get out of here or I'll do it.";
		linkList = new List<DialogueLink>() {new DialogueLink(nodeIDNo+1)};
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, protagonist,3);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		// Node 9 has an empty link list, so choosing the unconditional option at node 6 or at node
		// 21 ends the encounter here.
		textString = "<color=cyan>[No choice but to take him at his word. If emergency services can't manage more finesse, this man is in serious trouble.]</color>";
		linkList = new List<DialogueLink>();
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName,0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		// Node 10 is where the gated Presence option lands. The success sequence runs linearly
		// from here to the second choice at node 21.
		textString =
		"It's not cowardice. It's not bravery either. The world isn't made up from broad, black and white brush strokes. I'm guessing that's something you understand. I think situations in your life have arranged themselves in such a way as to make this seem like the only option you have left. It isn't.  ";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait,msgLeftName,0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "How could you know that? You don't know anything about me.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait,protagonist,3);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "My name's... Sam. If you give me yours, we can start working on that.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName,0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "Jason... name's Jason.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		// From node 13 onward the right speaker is labelled with msgRightName instead of the
		// placeholder, once his name has been given in the text.
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait,msgRightName,3);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "I don't know what you're going through, Jason, but there aren't a lot of problems that can't be solved outright, mitigated or adapted to, to the point where a fulfilling life is possible. I've told you what I think. Tell me what you think.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName,0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "<color=cyan>[Flash tears cascade down his cheeks. His laughter is the sound a person makes on the wrong end of a looped rope.]</color>\n\nBy outward standards, I was ahead of the curve in just about every measure. Great girlfriend, great family, friends, fat pay check, nice house, fancy car. ";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName,3);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "You tell yourself it's just a bad spell, that it'll pass. But you can't begin to imagine how far down the elevator goes. You tell yourself you need to get on with it, even though getting on with it is what caused the fucking problem.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName,3);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "Then one day you wake with lead infused blood and eyes that won't open and a body that doesn't want to move and each day has turned into an assault that begins with clawing your way from the sheets and ends in darkness at the bottom of a bottle.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName,3);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "I drank. Withdrew, severed connections. Told a few people how it felt. They tried to hide it, but you could see it in their faces. They just couldn't get how someone with all the outward trappings of a good life could feel this bad. ";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName,3);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "I'm sorry this is happening to you, Jason. I really am. You can get help for this and you can beat it.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName,0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "Maybe... what you said about turning any set of adverse circumstances into a fulfilling life... do you believe it?";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName,3);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		// Node 21 is the second choice node. It uses the same pattern as node 6: empty text, a
		// true flag, and labelled links.
		textString = "";
		linkList = new List<DialogueLink>() 
		{ 
			new DialogueLink(7,"Attempt to reassure Jason"),
			new DialogueLink(nodeIDNo + 1,"[Leadership] Reassure Jason",
											new DialogueAdvantageRequisite(0,2,6,1) )
		};

		node = new DialogueNode(nodeIDNo, textString, true, linkList, msgLeftPortrait, msgLeftName,0);
		dialogueNodeList.Add(node);
		nodeIDNo++;




		// Node 22 continues the success path. From here to node 26 every node links to the next
		// with no further choices.
		textString = "The truth is I have to believe it. I've been dealing with the worst type of people, people for whom violence is reflex action. The extremes to which they are willing to go forces your hand, shepherds you down paths you'd never imagined you'd tread. ";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait,msgLeftName,0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "If I'm still around when these days of carnage are over, I'll have a head full of ugly pictures to make my peace with. Jason, I'd really like to talk some more. Will you think about taking a couple of steps toward me? Again, just here to talk, and I'm great at keeping secrets.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName,0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "<color=cyan>[His laugh has something behind it this time: a cocktail of watered down sadness, embarrassment, but also a little lightness.]</color>\n\nI... I think we'd both be more at ease if I did. I appreciate you helping me through my loss of perspective. It's not going to be easy and things will probably never be as good as before, but maybe they don't need to be. I'll come down with you. Could... could you wait with me until someone gets here? I don't want to be alone right now.";
		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgRightPortrait, msgRightName,3);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		textString = "I can do that.";

		linkList = new List<DialogueLink>() { new DialogueLink(nodeIDNo + 1) };

		// Node 25 is the only node in this file with a DialogueEffect. It is attached through the
		// constructor overload that takes an effect list after the -1 argument, and the effect's
		// integer arguments are passed as literals.
		DialogueEffect dialogueEffect = new DialogueEffect(9, 3);
		List<DialogueEffect> effectList = new List<DialogueEffect>() { dialogueEffect };

		// This call passes the effect list where node 0 of the post-mission dialogue passed a
		// Vector2, so the overload chosen depends on the type of that last argument.
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName, 0, -1, effectList);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		// Node 26 has no links and closes the successful path. Both endings of this encounter,
		// nodes 9 and 26, end the dialogue the same way, by having an empty link list.
		textString = "<color=cyan>[You don't even make it to the roof access door when a paramedic and fire crew chief cautiously emerge onto the roof. Must have rolled in on silent. They assemble the pieces together quickly. Situation defused. The horror of a broken body on the pavement spared. Each offers you a nod, as they escort Jason to the ambulance waiting below.]</color>";
		linkList = new List<DialogueLink>() { };
		node = new DialogueNode(nodeIDNo, textString, false, linkList, msgLeftPortrait, msgLeftName,0);
		dialogueNodeList.Add(node);
		nodeIDNo++;


		// Uses the same constructor overload as the pre-mission dialogue, passing the spotlight
		// position and rotation declared near the top of this method.
		MissionDialogue returnMission = new MissionDialogue(dialogueNodeList, dialogueSpotlightPos, dialogueSpotlightRot);

		return returnMission;
	}
}
