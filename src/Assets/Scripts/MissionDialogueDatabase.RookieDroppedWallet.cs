/*
 * Builds two scripted non-combat encounters as MissionDialogue objects, each a flat list of
 * DialogueNode entries whose position in the list equals the id passed to the node. Both methods
 * follow one pattern: a running counter i supplies each node's id, links point forward relative to
 * i, and i is incremented after every add so ids and list positions stay in step. Lines for allies
 * in the current level team are inserted only when the lookup returns something other than -1.
 * Because every link is computed from i, those insertions shift later ids without breaking the
 * chain. Branches that depend on player reputation are chosen while the list is built, not when
 * the player reaches them, so each call yields one fixed outcome per branch.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MissionDialogueDatabase : MonoBehaviour {

/// <summary>
/// Returns the rookie police officer encounter: an intro, an optional ally remark, the officer's
/// challenge, then a choice between a stat-gated escape and complying, with a reputation-decided
/// ending after complying. Example with no allies and reputation 11: ids run 0 intro, 1 officer, 2
/// choice, 3 escape, 4 comply, 5 and 6 protagonist speech, 7 and 8 officer, 9 closing line with
/// effects.
/// </summary>
public MissionDialogue GetRookieNonCombatEncounter(int gangNoIn, CityMapTileScript cmtsIn)
{
		List<DialogueNode> dialogueNodeList = new List<DialogueNode>();
		List<DialogueLink> dialogueLinkList;
		// i is both the id given to the next node and that node's index in dialogueNodeList; every
		// add must be followed by i++ or later links will point at the wrong node.
		int i=0;

		List<DialogueEffect> dialogueEffectList;

		string conversationProtagonistPortraitPath;
		string conversationProtagonistString;
		string conversationAntagonistPortraitPath;
		string conversationAntagonistString;

		//For the purposes of having someone to talk to in the initial scene.
		int vigilanteNoFriendOne = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
		// Each lookup yields the ally's position in currentLevelAllyList or -1 when absent; each
		// use of these positions as an index is guarded by a check against -1.
		int vigilanteNoFriendTwo = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
		int vigilanteNoFriendThree = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);

		// Camera placement for the conversation scene; the wallet encounter uses the same rotation
		// but a different position.
		Vector3 conversationScenePosition = new Vector3(11.7f,6f,-10.41f);
		Vector3 conversationSceneRotation = new Vector3(45f,180f,0f);


		conversationProtagonistPortraitPath = "CharacterPortraits/ProtagonistPortrait";
		// Entry 0 of allAlliesContainerList supplies the displayed name for every protagonist node
		// in this method.
		conversationProtagonistString = gameDataScript.allAlliesContainerList[0].characterName;

		conversationAntagonistPortraitPath = "CharacterPortraits/PoliceOfficer";
		conversationAntagonistString = "Derek Mason";

		//First intro comments for the scene.

		string dialogueTextLocal = "<color=cyan>[A walk in Reiker can lead you into anything. An angry guy with a crowbar and the stated aim of caving your skull in. Some asshole getting wild with a gun, like the cop who emerged from behind a tree. Fresh-faced. Looks like he's just returned from a stroll in the mountains. Nature boy. First day in the job still a recent memory, nervous as a cat and therefore very dangerous.]</color>";

		dialogueLinkList = new List<DialogueLink>();
		// A link with only a target id carries no label, so this node simply advances to the next
		// id.
		dialogueLinkList.Add(new DialogueLink(i+1));

		// The boolean is false here and true only on the nodes that carry labelled choice links
		// and empty text.
		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, conversationProtagonistPortraitPath,
			conversationProtagonistString, 0, -1, -1));

		i++;

		// Emilia's quip is inserted only when she is in the team, so the officer's following line
		// gets id 1 without her and id 2 with her.
		if(vigilanteNoFriendOne != -1)
		{
			dialogueTextLocal = "Who says there's never a cop around when you need one.";

			dialogueLinkList = new List<DialogueLink>();
			dialogueLinkList.Add(new DialogueLink(i+1));

			// The portrait path is "CharacterPortraits/" plus the character name, so a portrait
			// resource must exist under exactly that name.
			dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, "CharacterPortraits/"
				+ gameDataScript.currentLevelAllyList[vigilanteNoFriendOne].characterName, 
				gameDataScript.currentLevelAllyList[vigilanteNoFriendOne].characterName, 0 , -1, -1));

			i++;
		}

		dialogueTextLocal = "Hold it! Ke... keep your hands where I can see them.";

		dialogueLinkList = new List<DialogueLink>();
		dialogueLinkList.Add(new DialogueLink(i+1));

		// Officer lines pass 3 in the slot where protagonist and ally lines pass 0.
		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, conversationAntagonistPortraitPath,
			conversationAntagonistString, 3, -1, -1));

		i++;


		dialogueTextLocal = string.Empty;

		dialogueLinkList = new List<DialogueLink>();
		// Escape targets i+1 and Comply targets i+2. With no ally present, i is 2 here, so Escape
		// goes to 3 and Comply to 4. Only the Escape link carries a DialogueAdvantageRequisite.
		dialogueLinkList.Add(new DialogueLink(i+1,"[Fleetness] Escape",new DialogueAdvantageRequisite(0,4,8,1)));
		dialogueLinkList.Add(new DialogueLink(i+2,"Comply"));

		// Empty text with true makes this the choice point; what the player sees here comes from
		// the two link labels above.
		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, true, dialogueLinkList, 
			conversationProtagonistPortraitPath, conversationProtagonistString, 0 , -1, -1));
	
		i++;

		dialogueTextLocal = "<color=cyan>[Every muscle, every tendon clenches, readying potential energy, which you release in a remarkable burst of speed. Sucking air, throwing everything at it, mixing it up with sharp directional changes when the bullets start chewing the scenery. You turn the first corner. Break the rookie's line of sight and keep hauling it.]</color>";

		// Left empty: the escape narration links nowhere, so that branch ends at this node and
		// never reaches the ids that follow it in the list.
		dialogueLinkList = new List<DialogueLink>();

		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
			conversationProtagonistPortraitPath, conversationProtagonistString, 0 , -1, -1));

		i++;

		dialogueTextLocal = "<color=cyan>[Unlikely to shoot you if you play along. You remain still and avoid doing anything exciting with your hands.]</color>";

		dialogueLinkList = new List<DialogueLink>();
		// From the comply node onward the ids run consecutively; the escape node sits at the
		// previous id and is reached only through its own choice link.
		dialogueLinkList.Add(new DialogueLink(i+1));

		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
			conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, -1));

		i++;

		dialogueTextLocal = "Let's keep this simple. Can't let you to take us in. There's too much at stake.";

		dialogueLinkList = new List<DialogueLink>();
		dialogueLinkList.Add(new DialogueLink(i+1));

		// Spoken by the protagonist, so it uses the protagonist portrait and name even though it
		// sits between narration nodes.
		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList,
			conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, -1));
	
		i++;

		dialogueTextLocal = "<color=cyan>[You take a discreet step forward, maintaining the conversational tone.]</color>\n\n" +
							"You have a choice. It's a big one. Shoot or let us walk. Binary. 0 or 1. If you shoot, expect months of official inquiries and media interest. " +
							"Expect the end of your private life. If you let us go, you'll be doing the city a favour, and we might be there some time you need us.";

		dialogueLinkList = new List<DialogueLink>();
		dialogueLinkList.Add(new DialogueLink(i+1));

		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
			conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, -1));
	
		i++;

		// Evaluated while building, so the reputation at the moment this method runs decides which
		// ending is appended. The comparison is strict: a reputation of 10 takes the else branch
		// and 11 takes this one.
		if(GetPlayerReputation() > 10)
		{
			dialogueTextLocal = "You're causing waves in the RCPD. Major PR nightmare. But, you haven't left a trail of corpses so " +
								"you haven't been tagged as high priority... yet.";
			dialogueLinkList = new List<DialogueLink>();
			dialogueLinkList.Add(new DialogueLink(i+1));

			dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, conversationAntagonistPortraitPath,
				conversationAntagonistString, 3, -1, -1));
	
			i++;

			dialogueTextLocal = "<color=cyan>[He lowers the gun.]</color>\n\n" +
								"I'd say you're the sort of person who must be taken at his word, and I can't shoot you. So I have to let you go.";
			dialogueLinkList = new List<DialogueLink>();
			dialogueLinkList.Add(new DialogueLink(i+1));

			dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, conversationAntagonistPortraitPath,
				conversationAntagonistString, 3, -1, -1));
	
			i++;

			// Edgar's line is added only when he is in the team; without him the closing node
			// takes the id his line would have had.
			if(vigilanteNoFriendTwo != -1)
			{
				dialogueTextLocal = "<color=cyan>[Edgar puts a bag of peanuts away. Wipes his hands on his trousers.]</color>\n\n" +
									"Good talk. Let's do it again some time.";
				dialogueLinkList = new List<DialogueLink>();
				dialogueLinkList.Add(new DialogueLink(i+1));

				DialogueNode dialogueNode = new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, "CharacterPortraits/"
					+ gameDataScript.currentLevelAllyList[vigilanteNoFriendTwo].characterName, 
					gameDataScript.currentLevelAllyList[vigilanteNoFriendTwo].characterName, 0, -1, -1);

				dialogueNodeList.Add(dialogueNode);

				i++;
			}

			// Two effects are attached to the closing node of this branch and passed through
			// unchanged to the node constructor.
			dialogueEffectList = new List<DialogueEffect>();
			DialogueEffect dialogueEffect1 = new DialogueEffect(13,7,2);
			DialogueEffect dialogueEffect2 = new DialogueEffect(9,1);

			dialogueEffectList.Add(dialogueEffect1);
			dialogueEffectList.Add(dialogueEffect2);

			dialogueTextLocal = "I appreciate your discretion. Be safe.";

			dialogueLinkList = new List<DialogueLink>();

			// This overload takes an effect list before the final -1; the empty link list makes
			// this the last node of the high-reputation branch.
			dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
				conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, dialogueEffectList, -1));

			i++;
		}
		else
		{
			// Taken when reputation is 10 or lower, including zero or negative values.
			dialogueTextLocal = "The trail of corpses you've left behind you doesn't permit me to let you go. You're as big a threat " +
								"to the people of this city as the survivalists. ";

			dialogueLinkList = new List<DialogueLink>();
			dialogueLinkList.Add(new DialogueLink(i+1));

			dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList,
				conversationAntagonistPortraitPath, conversationAntagonistString, 3, -1, -1));
	
			i++;

			// Caia's warning is inserted only when she is present, mirroring Edgar's optional line
			// in the other branch.
			if(vigilanteNoFriendThree != -1)
			{
				dialogueTextLocal = "<color=cyan>[Caia's voice is low and insistent.]</color>\n\nWe need to get out of this fast.";
				dialogueLinkList = new List<DialogueLink>();
				dialogueLinkList.Add(new DialogueLink(i+1));

				DialogueNode dialogueNode = new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, "CharacterPortraits/"
					+ gameDataScript.currentLevelAllyList[vigilanteNoFriendThree].characterName, 
					gameDataScript.currentLevelAllyList[vigilanteNoFriendThree].characterName, 0, -1, -1);	

				dialogueNodeList.Add(dialogueNode);

				i++;
			}

			dialogueTextLocal = "<color=cyan>[He makes the next obvious move and radios for backup. Can almost hear the clock ticking. His next move: get you face down onto the pavement until his pals arrive to help you up.]</color>";
			dialogueLinkList = new List<DialogueLink>();
			dialogueLinkList.Add(new DialogueLink(i+1));

			dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, conversationAntagonistPortraitPath,
				conversationAntagonistString, 3, -1, -1));
	
			i++;

			dialogueEffectList = new List<DialogueEffect>();
			// This single effect is attached to the sprint narration node rather than to the final
			// node of the branch.
			DialogueEffect dialogueEffect1 = new DialogueEffect(17,3);
			dialogueEffectList.Add(dialogueEffect1);

			dialogueTextLocal = "<color=cyan>[You break into a sprint. Almost make it to the safety of the corner when searing pain flashes across your upper arm.]</color>";
			dialogueLinkList = new List<DialogueLink>();
			dialogueLinkList.Add(new DialogueLink(i+1));

			dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
				conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, dialogueEffectList, -1));
	
			i++;

			dialogueTextLocal = "<color=cyan>[You bite down on the pain and keep moving.]</color>";
			// No link is added: this narration is the last node of the low-reputation branch.
			dialogueLinkList = new List<DialogueLink>();

			dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
				conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, -1));
	
			i++;
		}

		// Both encounters finish with the same MissionDialogue flags and trailing -1 arguments;
		// only the node list and camera vectors differ.
		MissionDialogue missionDialogueReturn = new MissionDialogue(dialogueNodeList, conversationScenePosition, conversationSceneRotation,
			false, false, false, true, -1, -1);

		return missionDialogueReturn;
}

/// <summary>
/// Returns the dropped purse encounter: an intro naming the gang, a three-way choice (chase and
/// return, keep, or a skill-gated trunk bypass), and three branches laid out one after another,
/// each closing with its own linkless node.
/// </summary>
public MissionDialogue GetDroppedWalletNonCombatEncounter(int gangNoIn, CityMapTileScript cmtsIn)
{
		List<DialogueNode> dialogueNodeList = new List<DialogueNode>();
		List<DialogueLink> dialogueLinkList;
		int i=0;

		List<DialogueEffect> dialogueEffectList;

		string conversationProtagonistPortraitPath;
		string conversationProtagonistString;

		conversationProtagonistPortraitPath = "CharacterPortraits/ProtagonistPortrait";
		conversationProtagonistString = gameDataScript.allAlliesContainerList[0].characterName;
		
		//For the purposes of having someone to talk to in the initial scene.
		int vigilanteNoFriendOne = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
		// A -1 result for either ally suppresses every reaction node for that ally in all three
		// branches.
		int vigilanteNoFriendTwo = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);

		Vector3 conversationScenePosition = new Vector3(21.21f,6f,-7.24f);
		Vector3 conversationSceneRotation = new Vector3(45f,180f,0f);
		
		//First intro comments for the scene.
		string dialogueTextLocal = "<color=cyan>[Nothing going down. No shady characters to roust. Maybe the " + Enums.gangNameStringsPlural[gangNoIn] 
			 + " are having a conference. Maybe universal peace and goodwill has descended upon the earth. Yeah. About to call it, when " 
			+ "a woman springs from a parked car, takes off. Purse falls to the pavement. There's €300 inside.]</color>";

		dialogueLinkList = new List<DialogueLink>();
		dialogueLinkList.Add(new DialogueLink(i+1));

		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, conversationProtagonistPortraitPath,
			conversationProtagonistString, 0, -1, -1));

		i++;

		dialogueTextLocal = string.Empty;

		dialogueLinkList = new List<DialogueLink>();
		// Links are listed as chase, keep, bypass but target i+3, i+2 and i+1. With i at 1 those
		// are 4, 3 and 2, the three short-constructor nodes added next.
		dialogueLinkList.Add(new DialogueLink(i+3,"Run after her and return the purse"));
		dialogueLinkList.Add(new DialogueLink(i+2,"Keep the purse"));
		// The bypass requisite gets its threshold from GetDialogueSkillCheckValue(3,1) at build
		// time, where the rookie escape used the literal 8.
		dialogueLinkList.Add(new DialogueLink(i+1,"[Bypass] Pop the trunk and replace the purse",new DialogueAdvantageRequisite(1,3,GetDialogueSkillCheckValue(3,1),1)));
		
		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, true, dialogueLinkList, 
			conversationProtagonistPortraitPath, conversationProtagonistString, 0 , -1, -1));

		i++;

		// This short constructor takes no id, text or links; the node sits at id 2 as the bypass
		// target, with the next two at ids 3 and 4. Their trailing arguments 3, 4 and 5 equal the
		// last argument passed to the nodes that open the bypass, keep and chase branches.
		DialogueNode dialogueNode1 = new DialogueNode(true,1,0,3);
		dialogueNodeList.Add(dialogueNode1);

		// i is stepped past each short-constructor node by hand; skipping one would make every
		// later id disagree with its list position.
		i++;

		DialogueNode dialogueNode2 = new DialogueNode(true,1,1,4);
		dialogueNodeList.Add(dialogueNode2);

		i++;

		DialogueNode dialogueNode3 = new DialogueNode(true,1,2,5);
		dialogueNodeList.Add(dialogueNode3);

		i++;

		// The bypass branch opens at id 5 in every case, because nothing optional comes before it.
		dialogueEffectList = new List<DialogueEffect>();
		DialogueEffect dialogueEffect1 = new DialogueEffect(13,3,2);
		dialogueEffectList.Add(dialogueEffect1);

		dialogueTextLocal = "<color=cyan>[Chasing after her doesn't exactly scream finesse. Violent deliquent... maybe. Finesse... no. " +
							"You opt for the subtle approach. Doesn't take long to pop the car's trunk and replace the wallet.]</color>";

		dialogueLinkList = new List<DialogueLink>();
		dialogueLinkList.Add(new DialogueLink(i+1));
				
		// The final argument 3 matches the trailing value of the node at id 2, the bypass link's
		// target.
		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
			conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, dialogueEffectList, 3));

		i++;
		
		// Ray Case's remark carries its own effect; the same text and effect recur in the chase
		// branch.
		if(vigilanteNoFriendOne != -1)
		{
			dialogueEffectList = new List<DialogueEffect>();
			DialogueEffect dialogueEffectLocal = new DialogueEffect(14,1,2);
			dialogueEffectList.Add(dialogueEffectLocal);

			dialogueTextLocal = "Saving the world, one lost purse at a time!";

			dialogueLinkList = new List<DialogueLink>();
			dialogueLinkList.Add(new DialogueLink(i+1));

			DialogueNode dialogueNode = new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, "CharacterPortraits/"
				+ gameDataScript.currentLevelAllyList[vigilanteNoFriendOne].characterName, 
				gameDataScript.currentLevelAllyList[vigilanteNoFriendOne].characterName, 0, -1, dialogueEffectList, -1);

			dialogueNodeList.Add(dialogueNode);

			i++;
		}

		// With both allies present their lines chain Ray then Emilia, each linking to i+1, so this
		// branch's closing node lands at id 8 instead of 6.
		if(vigilanteNoFriendTwo != -1)
		{
			dialogueEffectList = new List<DialogueEffect>();
			DialogueEffect dialogueEffectLocal = new DialogueEffect(14,1,1);
			dialogueEffectList.Add(dialogueEffectLocal);

			dialogueTextLocal = "Jesus, Sam, you're such a boy scout.";

			dialogueLinkList = new List<DialogueLink>();
			dialogueLinkList.Add(new DialogueLink(i+1));

			DialogueNode dialogueNode = new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, "CharacterPortraits/"
				+ gameDataScript.currentLevelAllyList[vigilanteNoFriendTwo].characterName, 
				gameDataScript.currentLevelAllyList[vigilanteNoFriendTwo].characterName, 0, -1, dialogueEffectList, -1);

			dialogueNodeList.Add(dialogueNode);

			i++;
		}

		dialogueTextLocal = "<color=cyan>[Nothing more to do here. Time to get back.]</color>";

		// Empty links close the bypass branch; the keep branch's nodes follow in the list but are
		// not linked from here.
		dialogueLinkList = new List<DialogueLink>();

		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
			conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, -1));

		i++;

		// The keep branch opener's id ranges from 7 with no allies to 9 with both, because the
		// optional lines above shift it.
		dialogueEffectList = new List<DialogueEffect>();
		DialogueEffect dialogueEffect2 = new DialogueEffect(11,300);
		DialogueEffect dialogueEffect3 = new DialogueEffect(9,-1);
		dialogueEffectList.Add(dialogueEffect2);
		dialogueEffectList.Add(dialogueEffect3);

		dialogueTextLocal = "<color=cyan>[This will do the city more good than it will do her.]</color>";

		dialogueLinkList = new List<DialogueLink>();
		dialogueLinkList.Add(new DialogueLink(i+1));

		// The final argument 4 matches the trailing value of the node at id 3, the keep link's
		// target.
		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
			conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, dialogueEffectList, 4));
	
		i++;

		// Reaction nodes in the keep branch repeat the ally checks but use
		// DialogueEffect(15,-1,...) where the bypass branch used (14,1,...).
		if(vigilanteNoFriendOne != -1)
		{
			dialogueEffectList = new List<DialogueEffect>();
			DialogueEffect dialogueEffectLocal = new DialogueEffect(15,-1,2);
			dialogueEffectList.Add(dialogueEffectLocal);

			dialogueTextLocal = "<color=cyan>[Case crosses his arms. Says nothing but gives you 'the look' when your intention becomes clear.]</color>";

			dialogueLinkList = new List<DialogueLink>();
			dialogueLinkList.Add(new DialogueLink(i+1));

			DialogueNode dialogueNode = new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, "CharacterPortraits/"
				+ gameDataScript.currentLevelAllyList[vigilanteNoFriendOne].characterName, 
				gameDataScript.currentLevelAllyList[vigilanteNoFriendOne].characterName, 0, -1, dialogueEffectList, -1);

			dialogueNodeList.Add(dialogueNode);
		
			i++;
		}

		if(vigilanteNoFriendTwo != -1)
		{
			dialogueEffectList = new List<DialogueEffect>();
			DialogueEffect dialogueEffectLocal = new DialogueEffect(15,-1,1);
			dialogueEffectList.Add(dialogueEffectLocal);

			dialogueTextLocal = "I'm starting to wonder why we're doing this.";

			dialogueLinkList = new List<DialogueLink>();
			dialogueLinkList.Add(new DialogueLink(i+1));

			DialogueNode dialogueNode = new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, "CharacterPortraits/"
				+ gameDataScript.currentLevelAllyList[vigilanteNoFriendTwo].characterName, 
				gameDataScript.currentLevelAllyList[vigilanteNoFriendTwo].characterName, 0, -1, dialogueEffectList, -1);

			dialogueNodeList.Add(dialogueNode);
		
			i++;
		}

		dialogueTextLocal = "<color=cyan>[Nothing more to do here. Time to get back.]</color>";

		dialogueLinkList = new List<DialogueLink>();

		// Closing node of the keep branch, with the same narration and no links.
		dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
			conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, -1));

		i++;

		// The chase outcome is decided at build time with a strict comparison: reputation greater
		// than 2 gives the successful return, anything else the failed chase.
		if(GetPlayerReputation() > 2)
		{
			dialogueEffectList = new List<DialogueEffect>();
			// A successful chase attaches (11,50) and (9,1), a different pair from the keep
			// branch's (11,300) and (9,-1).
			DialogueEffect dialogueEffect4 = new DialogueEffect(11,50);
			DialogueEffect dialogueEffect5 = new DialogueEffect(9,1);
			dialogueEffectList.Add(dialogueEffect4);
			dialogueEffectList.Add(dialogueEffect5);

			dialogueTextLocal = "<color=cyan>[You take off after her. She hears you approach, turns, and seeing her purse in your hand, stops. "
				+ "You return the purse. She returns €50.Tells you not to blow it on guns and grenades, winks, carries on with her business.]</color>";

			dialogueLinkList = new List<DialogueLink>();
			dialogueLinkList.Add(new DialogueLink(i+1));
					
			// The final argument 5 matches the node at id 4, the chase link's target. The else
			// branch's opener also passes 5, because only one of the two is ever built.
			dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
				conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, dialogueEffectList, 5));

			i++;

			// Same ally checks and effects as after the bypass; only Emilia's text differs.
			if(vigilanteNoFriendOne != -1)
			{
				dialogueEffectList = new List<DialogueEffect>();
				DialogueEffect dialogueEffectLocal = new DialogueEffect(14,1,2);
				dialogueEffectList.Add(dialogueEffectLocal);

				dialogueTextLocal = "Saving the world, one lost purse at a time!";
				dialogueLinkList = new List<DialogueLink>();
				dialogueLinkList.Add(new DialogueLink(i+1));

				DialogueNode dialogueNode = new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, "CharacterPortraits/"
					+ gameDataScript.currentLevelAllyList[vigilanteNoFriendOne].characterName, 
					gameDataScript.currentLevelAllyList[vigilanteNoFriendOne].characterName, 0, -1, dialogueEffectList, -1);

				dialogueNodeList.Add(dialogueNode);

				i++;
			}

			if(vigilanteNoFriendTwo != -1)
			{
				dialogueEffectList = new List<DialogueEffect>();
				DialogueEffect dialogueEffectLocal = new DialogueEffect(14,1,1);
				dialogueEffectList.Add(dialogueEffectLocal);

				dialogueTextLocal = "Nice work. But next time you chase a civilian, lose the mask, Sam.";
				dialogueLinkList = new List<DialogueLink>();
				dialogueLinkList.Add(new DialogueLink(i+1));

				DialogueNode dialogueNode = new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, "CharacterPortraits/"
					+ gameDataScript.currentLevelAllyList[vigilanteNoFriendTwo].characterName, 
					gameDataScript.currentLevelAllyList[vigilanteNoFriendTwo].characterName, 0, -1, dialogueEffectList, -1);

				dialogueNodeList.Add(dialogueNode);

				i++;
			}

			dialogueTextLocal = "<color=cyan>[Nothing more to do here. Time to get back.]</color>";

			dialogueLinkList = new List<DialogueLink>();

			dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
				conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, -1));

			i++;
		}
		else
		{
			// The failed chase reuses the keep branch's effect values, so this outcome carries the
			// same effects as keeping the purse.
			dialogueEffectList = new List<DialogueEffect>();
			DialogueEffect dialogueEffect6 = new DialogueEffect(11,300);
			DialogueEffect dialogueEffect7 = new DialogueEffect(9,-1);
			dialogueEffectList.Add(dialogueEffect6);
			dialogueEffectList.Add(dialogueEffect7);

			dialogueTextLocal = "<color=cyan>[Running after her seemed like a good idea at the time. She turns. Sees you gaining fast, breaks into a sprint. " +
				"You call out 'purse' a few times, but she's too interested in howling in terror and running for her life to give a damn. " +
				"Going to draw police attention, so you let her go.]</color>";

			dialogueLinkList = new List<DialogueLink>();
			dialogueLinkList.Add(new DialogueLink(i+1));
					
			dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
				conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, dialogueEffectList, 5));

			i++;

			dialogueTextLocal = "<color=cyan>[Nothing more to do here. Time to get back.]</color>";

			dialogueLinkList = new List<DialogueLink>();

			// Closing node of the failed chase; every branch in this method ends with this
			// narration and an empty link list.
			dialogueNodeList.Add(new DialogueNode(i, dialogueTextLocal, false, dialogueLinkList, 
				conversationProtagonistPortraitPath, conversationProtagonistString, 0, -1, -1));

			i++;
		}

		MissionDialogue missionDialogueReturn = new MissionDialogue(dialogueNodeList, conversationScenePosition, conversationSceneRotation,
			false, false, false, true, -1, -1);

		return missionDialogueReturn;
}

}
