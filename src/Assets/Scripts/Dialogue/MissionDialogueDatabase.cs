/*
 * Builds the branching post-mission conversations for two missions as flat lists of DialogueNode
 * objects, then wraps each list in a MissionDialogue. Each node's id is the value of a running
 * counter at the moment it is added, so the id always equals the node's index in the list. Links
 * name their targets by id, which makes the conversations graphs rather than simple sequences.
 * Which allies are in the current level team, found through
 * GetVigilanteWithPassedIDPositionInCurrentLevelTeam, decides which optional lines are inserted.
 * The final player choices lead to outcomes that attach DialogueEffect lists for time, cash and
 * skills.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MissionDialogueDatabase : MonoBehaviour {
		/// <summary>
		/// Returns the conversation with Danny Burke after the insurance-claim mission. It is a
		/// fixed run of lines, with optional lines for Caia and RayCase, ending in a three-way
		/// choice: Leave, pay 200 cash, or pay and escort him. Each outcome runs as its own chain
		/// to a node with no links. gangNoIn and cmtsIn are not read here.
		/// </summary>
		public MissionDialogue GetInsuranceClaimPostMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn){
			// Node ids are taken from dialoguePointer and must stay equal to list indices, so
			// nodes are added in id order with no gaps or reordering.
			List<DialogueNode> dialogueRoot = new List<DialogueNode>();

			string speakerPortrait = "CharacterPortraits/ProtagonistPortrait";
			// The protagonist's display name is read from the first entry of
			// allAlliesContainerList, while the portrait is a fixed resource path.
			string speakerName = gameDataScript.allAlliesContainerList[0].characterName;

			string interruptPortrait = "CharacterPortraits/Danny Burke";
			string interruptName = "Danny Burke";

			// Each lookup returns -1 when that contractor is absent, and otherwise an index into
			// currentLevelAllyList. Only the Caia and RayCase results steer this conversation.
			int lisaTeamPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
			int kordTeamPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
			int wraithTeamPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
			int edgarTeamPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);

			// These camera values are handed to the MissionDialogue constructor at the end of the
			// method.
			Vector3 cameraInitialPosition = new Vector3(21.81f, 6.0f, -25.0f);
			Vector3 cameraInitialRotation = new Vector3(45.0f, 90.0f, 0.0f);

			// Holds the id of the next node to be added and is incremented right after every Add.
			int dialoguePointer = 0;

			string beat1Line1 = "Your wife wasn't in on this. This was all about keeping you under control.";
			// The link target pointer+1 is computed before the increment, so it always names the
			// very next node added, whichever branch adds it.
			List<DialogueLink> beat1Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			DialogueNode beat1Node = new DialogueNode(dialoguePointer, beat1Line1, false, beat1Links, speakerPortrait, speakerName);
			dialogueRoot.Add(beat1Node);
			dialoguePointer++;

			string beat2Line1 = "Could have just covered me with a gun. Why take the risk?";
			List<DialogueLink> beat2Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			// Danny's lines use the longer constructor overload with a trailing 3, which every
			// node spoken by him in this method passes.
			dialogueRoot.Add(new DialogueNode(dialoguePointer, beat2Line1, false, beat2Links, interruptPortrait, interruptName, 3));
			dialoguePointer++;

			string beat3Line1 = "Impossible to say. Maybe they wanted to prove to how powerful they were, instead of relying on a gun. Narcissistic tendencies. Not uncommon in psychopaths. ";
			List<DialogueLink> beat3Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			DialogueNode beat3Node = new DialogueNode(dialoguePointer, beat3Line1, false, beat3Links, speakerPortrait, speakerName);
			dialogueRoot.Add(beat3Node);
			dialoguePointer++;

			string beat4Line1 = "<color=cyan>[He turns his huge frame to the downed assassin.]</color>\n\nYeah, how'd that work out for you, asshole?";
			List<DialogueLink> beat4Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, beat4Line1, false, beat4Links, interruptPortrait, interruptName, 3));
			dialoguePointer++;

			string beat5Line1 = "<color=cyan>[Adrenaline ebbing. The fight won, but the situation catching up. First menacing glimpse of a future of living in darkness and filled with furtive glances over the shoulder.]</color>\n\nShit, what am I gonna do?";
			List<DialogueLink> beat5Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, beat5Line1,false, beat5Links, interruptPortrait, interruptName, 3));
			dialoguePointer++;

			// Both branches add exactly one node, so the ids of all later nodes are the same
			// whether or not Caia is on the team.
			if(wraithTeamPos!=-1){
				string beat6Line1 = "Get your wife, book a motel, change your appearance. Lose the hair and beard, wear different clothes and get the hell out of town.";
				List<DialogueLink> beat6Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				// The portrait path is "CharacterPortraits/" followed by the ally's characterName,
				// so it only resolves if a portrait resource with that exact name exists.
				dialogueRoot.Add(new DialogueNode(dialoguePointer, beat6Line1, false, beat6Links, "CharacterPortraits/"+gameDataScript.currentLevelAllyList[wraithTeamPos].characterName, gameDataScript.currentLevelAllyList[wraithTeamPos].characterName));
				dialoguePointer++;
			}else{
				string beat6Line1 = "Get your wife, change your appearance, and get out of town.";
				List<DialogueLink> beat6Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				DialogueNode beat6Node = new DialogueNode(dialoguePointer, beat6Line1, false, beat6Links, speakerPortrait, speakerName);
				dialogueRoot.Add(beat6Node);
				dialoguePointer++;
			}

			string beat7Line1 = "Wh-where do I go?";
			List<DialogueLink> beat7Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, beat7Line1, false, beat7Links, interruptPortrait, interruptName, 3));
			dialoguePointer++;

			// With RayCase present this branch adds two nodes instead of one, shifting every later
			// id by one. Beat9 becomes id 9 instead of 8, and the choice node becomes 10 instead
			// of 9.
			if(lisaTeamPos!=-1){
				string beat8aLine1 = "China would be good.";
				List<DialogueLink> beat8aLinks = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				dialogueRoot.Add(new DialogueNode(dialoguePointer, beat8aLine1, false, beat8aLinks, "CharacterPortraits/"+gameDataScript.currentLevelAllyList[lisaTeamPos].characterName, gameDataScript.currentLevelAllyList[lisaTeamPos].characterName));
				dialoguePointer++;

				string beat8bLine1 = "Not a good time for gags, Case.";
				List<DialogueLink> beat8bLinks = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				DialogueNode beat8bNode = new DialogueNode(dialoguePointer, beat8bLine1, false, beat8bLinks, speakerPortrait, speakerName);
				dialogueRoot.Add(beat8bNode);
				dialoguePointer++;
			}else{
				string beat8aLine1 = "As far away as possible.";
				List<DialogueLink> beat8aLinks = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				DialogueNode beat8aNode = new DialogueNode(dialoguePointer, beat8aLine1, false, beat8aLinks, speakerPortrait, speakerName);
				dialogueRoot.Add(beat8aNode);
				dialoguePointer++;
			}

			string beat9Line1 = "Hell, I don't have the dough to get to city limits.";
			List<DialogueLink> beat9Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, beat9Line1, false, beat9Links, interruptPortrait, interruptName, 3));
			dialoguePointer++;

			//Add options for giving cash or Wraith
			string playerWords = string.Empty;
			// Targets are offsets from the choice node's id P. Leave goes to P+1, cash to P+3 and
			// escort to P+7. With RayCase present, P is 10, giving 11, 13 and 17; without RayCase
			// they are 10, 12 and 16. Adding or removing any node after this point breaks these
			// offsets unless they are updated.
			List<DialogueLink> playerLinks = new List<DialogueLink>{new DialogueLink(dialoguePointer+1, "Leave"), 
				new DialogueLink(dialoguePointer+3, "[Cash 200] Give Danny money to flee the city", new DialogueAdvantageRequisite((int)Enums.dialogueEffectRequirements.Cash, (int)Enums.dialogueEffectRequirements.Cash, 200, 1)), 
				new DialogueLink(dialoguePointer+7,"[Cash 200 + 4 Hours] Give Danny money & escort him out of town", new DialogueAdvantageRequisite((int)Enums.dialogueEffectRequirements.Cash, (int)Enums.dialogueEffectRequirements.Cash, 200, 1))};
			// The true flag and empty text mark this as the node whose links are shown as labelled
			// options.
			DialogueNode playerNode = new DialogueNode(dialoguePointer, playerWords, true, playerLinks, speakerPortrait, speakerName);
			dialogueRoot.Add(playerNode);
			dialoguePointer++;

			//default cash end
			string bypass1Line1 = "You'll have to take your chances.";
			// Start of the Leave outcome at P+1, a two-node chain that applies no effects.
			List<DialogueLink> bypass1Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			DialogueNode bypass1Node = new DialogueNode(dialoguePointer, bypass1Line1, false, bypass1Links, speakerPortrait, speakerName);
			dialogueRoot.Add(bypass1Node);
			dialoguePointer++;

			string interrupt2Line1 = "Those chances are a hell of a lot better than they were a few minutes ago. Thanks.";
			// An empty link list gives the node no successor, so the Leave outcome stops here and
			// cannot run on into the cash nodes that follow at P+3.
			List<DialogueLink> interrupt2Links = new List<DialogueLink> {};
			DialogueNode interrupt2Node = new DialogueNode(dialoguePointer, interrupt2Line1, false, interrupt2Links, interruptPortrait, interruptName, 3);
			dialogueRoot.Add(interrupt2Node);
			dialoguePointer++;

			//added cash end
			string wordsCash = "Take this, but it comes with a price tag.";
			// Effects attached to the cash outcome's first node: PassTime with 2 and RemoveCash
			// with 200, matching the 200 shown on the option.
			List<DialogueEffect> itemsCash = new List<DialogueEffect>();
			DialogueEffect lostHoursCash = new DialogueEffect((int)Enums.dialogueEffectType.PassTime, 2);
			DialogueEffect lostAdvCash = new DialogueEffect((int)Enums.dialogueEffectType.RemoveCash, 200);
			itemsCash.Add(lostHoursCash);
			itemsCash.Add(lostAdvCash);
			List<DialogueLink> linksCash = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			// Passing 0 and -1 fills the optional parameters between the speaker name and the
			// effects list, so itemsCash can be given to the constructor.
			DialogueNode nodeCash = new DialogueNode(dialoguePointer, wordsCash, false, linksCash, speakerPortrait, speakerName, 0, -1, itemsCash);
			dialogueRoot.Add(nodeCash);
			dialoguePointer++;

			string interruptCash1Line1 = "<color=cyan>[He takes the cash with equal parts gratitude and suspicion.]</color>\n\nWhat?";
			List<DialogueLink> interruptCash1Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, interruptCash1Line1, false, interruptCash1Links, interruptPortrait, interruptName, 3));
			dialoguePointer++;

			string speakerCash1Line1 = "Whatever's putting you in debt with the mob needs to stop. You aren't going to get another dig out like this.";
			List<DialogueLink> speakerCash1Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			DialogueNode speakerCash1Node = new DialogueNode(dialoguePointer, speakerCash1Line1, false, speakerCash1Links, speakerPortrait, speakerName);
			dialogueRoot.Add(speakerCash1Node);
			dialoguePointer++;

			string interruptCash2Line1 = "Gambling on the fights. Having money on a fight, being invested, took me back to when I was in the ring. I miss those days, but not as much as I'd miss breathing. Thanks for everything.";
			// The empty link list ends the cash-only outcome at P+6, keeping it from falling
			// through into the escort outcome that starts at P+7.
			List<DialogueLink> interruptCas2Links = new List<DialogueLink> {};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, interruptCash2Line1, false, interruptCas2Links, interruptPortrait, interruptName, 3));
			dialoguePointer++;

			string wordsCashAndWraith = "Take this, but it comes with a price tag.";
			List<DialogueLink> linksCashAndWraith = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			// The same itemsCash list object is attached here. The escort outcome therefore
			// applies the same PassTime 2 and RemoveCash 200 before its own effects, and any later
			// change to that list affects both outcomes.
			DialogueNode nodeCashAndWraith = new DialogueNode(dialoguePointer, wordsCashAndWraith, false, linksCashAndWraith, speakerPortrait, speakerName, 0, -1, itemsCash);
			dialogueRoot.Add(nodeCashAndWraith);
			dialoguePointer++;

			// These three nodes repeat the text of the cash outcome, as separate nodes with their
			// own ids P+8 to P+10.
			string interruptCash1Line1v2 = "<color=cyan>[He takes the cash with equal parts gratitude and suspicion.]</color>\n\nWhat?";
			List<DialogueLink> interruptCash1Linksv2 = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, interruptCash1Line1v2, false, interruptCash1Linksv2, interruptPortrait, interruptName, 3));
			dialoguePointer++;

			string speakerCash1Line1v2 = "Whatever's putting you in debt with the mob needs to stop. You aren't going to get another dig out like this.";
			List<DialogueLink> speakerCash1Linksv2 = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			DialogueNode speakerCash1Nodev2 = new DialogueNode(dialoguePointer, speakerCash1Line1v2, false, speakerCash1Linksv2, speakerPortrait, speakerName);
			dialogueRoot.Add(speakerCash1Nodev2);
			dialoguePointer++;

			string interruptCash2Line1v2 = "Gambling on the fights. Having money on a fight, being invested, took me back to when I was in the ring. I miss those days, but not as much as I'd miss breathing. Thanks for everything.";
			// Unlike the cash-only copy, this node links on to P+11, so the escort outcome
			// continues past the shared text.
			List<DialogueLink> interruptCas2Linksv2 = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, interruptCash2Line1v2, false, interruptCas2Linksv2, interruptPortrait, interruptName, 3));
			dialoguePointer++;

			string speakerWraithCashLine1 = "We're going to get you home, and out of town. No point half doing the job.";
			List<DialogueLink> speakerWraithCashLinks = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			DialogueNode speakerWraithCashNode = new DialogueNode(dialoguePointer, speakerWraithCashLine1, false, speakerWraithCashLinks, speakerPortrait, speakerName);
			dialogueRoot.Add(speakerWraithCashNode);
			dialoguePointer++;

			string speakerWraithCashLine2 = "<color=cyan>[While you pick up Charlene, help them change their appearance, and escort the grateful pair to the train station, Danny offers you a number of useful pointers on hand to hand combat.]</color>";
			List<DialogueEffect> speakerWraithCashEffects = new List<DialogueEffect>();
			// The escort ending adds PassTime 240, on top of the 2 already applied at P+7,
			// together with an AddSkill effect built with 0 and 2.
			DialogueEffect lostHoursWraithCash = new DialogueEffect((int)Enums.dialogueEffectType.PassTime, 240);
			DialogueEffect gainWraithUseA = new DialogueEffect((int)Enums.dialogueEffectType.AddSkill, 0, 2);
			speakerWraithCashEffects.Add(lostHoursWraithCash);
			speakerWraithCashEffects.Add(gainWraithUseA);
			// With no links this is the last node of the escort outcome, at id P+12, which is 22
			// when RayCase is present.
			List<DialogueLink> speakerWraithCashLinks2 = new List<DialogueLink>();
			DialogueNode speakerWraithCashNode2 = new DialogueNode(dialoguePointer, speakerWraithCashLine2, false, speakerWraithCashLinks2, speakerPortrait, speakerName, 0, -1, speakerWraithCashEffects);
			dialogueRoot.Add(speakerWraithCashNode2);
			dialoguePointer++;

			//return dialogue
			MissionDialogue returnDialogue = new MissionDialogue(dialogueRoot, cameraInitialPosition, cameraInitialRotation, true, false, true, true);

			// The node list is wrapped together with the camera start position and rotation and
			// four boolean flags passed as true, false, true, true.
			return returnDialogue;
		}

	//LEVEL THREE - MELTDOWN
		public MissionDialogue GetMeltDownPostMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn){
			// The same rule as the insurance conversation holds: each node's id must equal its
			// index in this list.
			List<DialogueNode> dialogueRoot = new List<DialogueNode>();

			string playerPortrait = "CharacterPortraits/ProtagonistPortrait";
			// The player's name comes from the first ally in allAlliesContainerList, and the
			// portrait is a fixed path.
			string playerName = gameDataScript.allAlliesContainerList[0].characterName;

			string jackPortrait = "CharacterPortraits/Jack Thompson";
			string jackName = "Jack Thompson";

			//ensures correct cameraStart for row
			Vector3 cameraInitialPosition = new Vector3(10.6f, 9.0f, -13.4f);
			Vector3 cameraInitialRotation = new Vector3(45.0f, 90.0f, 0.0f);

			//key ids for row
			int lisaTeamPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
			// Of these lookups, only EmiliaDeSoto and ElenaFurey change which nodes are added; -1
			// means the contractor is not on the team.
			int galenTeamPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
			int edgarTeamPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
			int wraithTeamPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
			int kordTeamPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
			int camTeamPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

			// Next node id, advanced once after each Add.
			int dialoguePointer = 0;

			string beat1Line1 = "That felt good. Really good. But I shouldn't have done it... you shouldn't have. Don't get me wrong, I appreciate you stepping in, but this is a routine.";
			List<DialogueLink> beat1Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			DialogueNode beat1Node = new DialogueNode(dialoguePointer, beat1Line1, false, beat1Links, jackPortrait, jackName);
			dialogueRoot.Add(beat1Node);
			dialoguePointer++;

			string beat2Line1 = "They come for 'insurance' and turn up the heat to ensure I'm not holding out. Threaten to smash the windows if they're feeling magnanimous. Threaten to torch the place if they aren't. I put on a show, they rough me up to let me know how serious they are, then leave. ";
			List<DialogueLink> beat2Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			DialogueNode beat2Node = new DialogueNode(dialoguePointer, beat2Line1, false, beat2Links, jackPortrait, jackName);
			dialogueRoot.Add(beat2Node);
			dialoguePointer++;

			// This branch adds four nodes, and the else branch adds six. Jack's beat8 is therefore
			// id 6 with EmiliaDeSoto on the team and id 8 without, and the later choice node is id
			// 9 or 11.
			if(galenTeamPos!=-1){
				string beat3Line1 = "You should have reported this to the RCPD.";
				List<DialogueLink> beat3Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				// Lines for EmiliaDeSoto take the portrait and the name from the team entry at
				// galenTeamPos.
				dialogueRoot.Add(new DialogueNode(dialoguePointer, beat3Line1, false, beat3Links, "CharacterPortraits/"+gameDataScript.currentLevelAllyList[galenTeamPos].characterName, gameDataScript.currentLevelAllyList[galenTeamPos].characterName));
				dialoguePointer++;

				string beat4Line1 = "Thought about it, but the RCPD can't arrest every mafioso in the Reiker City family. The business was doing well, and I could afford to pay, and that was preferable to the mob going after my family.";
				List<DialogueLink> beat4Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				dialogueRoot.Add(new DialogueNode(dialoguePointer, beat4Line1, false, beat4Links, jackPortrait, jackName));
				dialoguePointer++;

				string beat5Line1 = "W... they could have put you in protective custody.";
				List<DialogueLink> beat5Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				dialogueRoot.Add(new DialogueNode(dialoguePointer, beat5Line1, false, beat5Links, "CharacterPortraits/"+gameDataScript.currentLevelAllyList[galenTeamPos].characterName, gameDataScript.currentLevelAllyList[galenTeamPos].characterName));
				dialoguePointer++;

				string beat6Line1 = "I'm not willing to put my family at risk.";
				List<DialogueLink> beat6Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				DialogueNode beat6Node = new DialogueNode(dialoguePointer, beat6Line1, false, beat6Links, jackPortrait, jackName);
				dialogueRoot.Add(beat6Node);
				dialoguePointer++;
			}
			else{
				// Default exchange used when EmiliaDeSoto is absent. It alternates between player
				// and Jack lines, and each links to the next id.
				string playerDefaultBeat3Line1 = "Were you?";
				List<DialogueLink> playerDefaultBeat3Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				DialogueNode playerDefaultBeat3Node = new DialogueNode(dialoguePointer, playerDefaultBeat3Line1, false, playerDefaultBeat3Links, playerPortrait, playerName);
				dialogueRoot.Add(playerDefaultBeat3Node);
				dialoguePointer++;

				string jackDefaultBeat4Line1 = "Huh?";
				List<DialogueLink> jackDefaultBeat4Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				dialogueRoot.Add(new DialogueNode(dialoguePointer, jackDefaultBeat4Line1, false, jackDefaultBeat4Links, jackPortrait, jackName));
				dialoguePointer++;

				string playerDefaultBeat5Line1 = "Holding out?";
				List<DialogueLink> playerDefaultBreat5Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				DialogueNode playerDefaultBeat5Node = new DialogueNode(dialoguePointer, playerDefaultBeat5Line1, false, playerDefaultBreat5Links, playerPortrait, playerName);
				dialogueRoot.Add(playerDefaultBeat5Node);
				dialoguePointer++;

				string jackDefaultBeat6Line1 = "Pfft. Course I was. ";
				List<DialogueLink> jackDefaultBreat6Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				dialogueRoot.Add(new DialogueNode(dialoguePointer, jackDefaultBeat6Line1, false, jackDefaultBreat6Links, jackPortrait, jackName));
				dialoguePointer++;

				string playerDefaultBeat7Line1 = "You must have a good reason for dealing with this.";
				List<DialogueLink> playerDefaultBreat7Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				DialogueNode playerDefaultBeat7Node = new DialogueNode(dialoguePointer, playerDefaultBeat7Line1, false, playerDefaultBreat7Links, playerPortrait, playerName);
				dialogueRoot.Add(playerDefaultBeat7Node);
				dialoguePointer++;

				string jackBeat7Line1 = "Best reasons in the world. The women in my life: Marlene and the two little ones.";
				List<DialogueLink> jackBeat7Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				dialogueRoot.Add(new DialogueNode(dialoguePointer, jackBeat7Line1, false, jackBeat7Links, jackPortrait, jackName));
				dialoguePointer++;
			}

			// Both branches rejoin here, since each branch's last node links to pointer+1, which
			// is this node's id.
			string jackBeat8Line1 = "I'm getting them out of town right now. Been saving to move and start some place else. Would have liked more choice in the when, but I can make this work.";
			List<DialogueLink> jackBeat8Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, jackBeat8Line1, false, jackBeat8Links, jackPortrait, jackName));
			dialoguePointer++;

			string jackBeat9Line1 = "<color=cyan>[He takes a bracing breath. Takes out a phone. Dials. Waits.]</color>\n\nHoney, there are things I need to tell you later. Right now, you need to know I haven't done anything bad and that we need to get out of Reiker.";
			List<DialogueLink> jackBeat9Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, jackBeat9Line1, false, jackBeat9Links, jackPortrait, jackName));
			dialoguePointer++;

			string jackBeat10Line1 = "I mean now. Get the girls to help you pack. Start with the smallest, most valuable thing we own, and work down from there. I'll be... home soon.";
			List<DialogueLink> jackBeat10Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, jackBeat10Line1, false, jackBeat10Links, jackPortrait, jackName));
			dialoguePointer++;

			//Beat11
			string playerBeat11Line1 = string.Empty;
			// The choice node is at id P, with Luck at P+1 and Sneak at P+2; with EmiliaDeSoto on
			// the team, P is 9, giving 10 and 11. The sneak option requires a skill check built
			// from skill 3, with the value from GetDialogueSkillCheckValue(3,1).
			List<DialogueLink> playerBeat11Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1, "Wish Jack Luck."), new DialogueLink(dialoguePointer+2, "[Bypass + 4 hours] Sneak Jack's family out of Reiker", new DialogueAdvantageRequisite((int)Enums.dialogueEffectRequirements.Skill, 3, GetDialogueSkillCheckValue(3,1), 1))};
			DialogueNode playerBeat11Node = new DialogueNode(dialoguePointer, playerBeat11Line1, true, playerBeat11Links, playerPortrait, playerName);
			dialogueRoot.Add(playerBeat11Node);
			dialoguePointer++;

			// The Luck outcome is a single node with no links, so it ends right after being
			// chosen. It must stay at P+1, directly before the sneak chain.
			string playerBeat11Line2 = "<color=cyan>[You wish Jack luck, and return to base.]</color>\n\n";
			List<DialogueLink> playerBeat11Links2 = new List<DialogueLink>{};
			DialogueNode playerBeat11Node2 = new DialogueNode(dialoguePointer, playerBeat11Line2, false, playerBeat11Links2, playerPortrait, playerName);
			dialogueRoot.Add(playerBeat11Node2);
			dialoguePointer++;

			// Start of the sneak outcome at P+2. From here each node links to the next id until
			// the final node.
			string playerBeat12Line1 = "I know the city, know where the mob congregates. Despite evidence to the contrary, I can do low key. I'll get you and your family out of Reiker. ";
			List<DialogueLink> playerBeat12Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			DialogueNode playerBeat12Node = new DialogueNode(dialoguePointer, playerBeat12Line1, false, playerBeat12Links, playerPortrait, playerName);
			dialogueRoot.Add(playerBeat12Node);
			dialoguePointer++;

			string jackBeat13Line1 = "Thank you. We need to get moving.";
			List<DialogueLink> jackBeat13Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, jackBeat13Line1, false, jackBeat13Links, jackPortrait, jackName));
			dialoguePointer++;

			// The narration is attributed to Jack's portrait and name.
			string narrativeBeat14Line1 = "<color=cyan>[Little voices squeal 'Daddy!' as Jack enters his now former home. They run around giggling, packing items in cases. Jack smiles. Not what he was expecting. He walks to Marlene. They embrace. He explains, quickly, mostly calmly. She listens, mostly calmly.]</color>";
			List<DialogueLink> narrativeBeat14Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, narrativeBeat14Line1, false, narrativeBeat14Links, jackPortrait, jackName));
			dialoguePointer++;

			// This optional ElenaFurey line is inserted between the narration and the closing
			// node. Because both the narration's link and this node's link use pointer+1, the
			// chain reaches the closing node whether or not it is added.
			if(camTeamPos!=-1){
				string camBeat15Line1 = "<color=cyan>[Elena walks to the door.]</color>\n\nI'm... I'm going to keep an eye on the street.";
				List<DialogueLink> camBeat15Links = new List<DialogueLink>{new DialogueLink(dialoguePointer+1)};
				dialogueRoot.Add(new DialogueNode(dialoguePointer, camBeat15Line1, false, camBeat15Links, "CharacterPortraits/"+gameDataScript.currentLevelAllyList[camTeamPos].characterName, gameDataScript.currentLevelAllyList[camTeamPos].characterName));
				dialoguePointer++;
			}

			// An AddSkill effect built with 6 and 3. It is attached only to the closing node of
			// the sneak outcome, so the Luck choice never applies it.
			List<DialogueEffect> speakerBeat16Effects = new List<DialogueEffect>();
			DialogueEffect gainJackCOns = new DialogueEffect((int)Enums.dialogueEffectType.AddSkill, 6, 3);
			speakerBeat16Effects.Add(gainJackCOns);
			string speakerBeat16Line1 = "<color=cyan>[On the way out of Reiker, Jack keeps coming back to the new restaurant he's going to set up. How he's going to do things better. Despite the conversation's rambling quality, you gain a number of insights into business and trading.]</color>";
			// The empty link list makes this the final node of the sneak outcome.
			List<DialogueLink> speakerBeat16Links = new List<DialogueLink>{};
			dialogueRoot.Add(new DialogueNode(dialoguePointer, speakerBeat16Line1, false, speakerBeat16Links, jackPortrait, jackName, 0, -1, speakerBeat16Effects));
			dialoguePointer++;

			// Uses the MissionDialogue overload that takes no camera vectors, with the same four
			// flags as the insurance conversation.
			MissionDialogue returnDialogue = new MissionDialogue(dialogueRoot, true, false, true, true);
			return returnDialogue;
		}
}
