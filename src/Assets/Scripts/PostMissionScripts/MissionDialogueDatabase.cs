/*
 * Builds branching post-mission conversations as lists of DialogueNode objects and wraps each list
 * in a MissionDialogue. Each method appends nodes in order with a running nodeCount, and each node
 * links forward to later node IDs. Which nodes are added depends on three things: which
 * contractors are in the current level's team, the player's reputation, and whether gameDataScript
 * reports intel as available. Node IDs only line up with list positions if every add is followed
 * by an increment, so insertions and reorders must keep that pattern.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MissionDialogueDatabase : MonoBehaviour
{
    #region Prison Station

    	/// <summary>
    	/// Builds Bill Manning's scene. gangNoIn and cmtsIn are not read here. Reputation chooses
    	/// between a short hostile ending and a longer cooperative branch with a choice menu.
    	/// </summary>
    	public MissionDialogue GetTheHitPostMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn)
	{
		List<DialogueNode> currentDialogueNodeList = new List <DialogueNode>();

		string protagonistPortraitString = "CharacterPortraits/ProtagonistPortrait";
		// The protagonist's name comes from the first entry of allAlliesContainerList, so that
		// list must have at least one element when this runs.
		string protagonistNameString = gameDataScript.allAlliesContainerList[0].characterName;

		string billCharacterNameString = "Bill Manning";
		string billPortraitString = "CharacterPortraits/Bill Manning";
		List<CharacterContainer> enemyCharacterContainerList = gameDataScript.currentLevelCriminalContainerList;
		Vector3 playerLocation = new Vector3 (12.66f, 9.0f, -26.6f);
		Vector3 billLocation = new Vector3 (45.0f, 180.0f, 0.0f);


		// nodeCount is the ID given to the next node. Every add is followed by nodeCount++, so it
		// also equals that node's index in currentDialogueNodeList, and a link to nodeCount+1
		// always targets whichever node is added next.
		int nodeCount = 0;

		// The checks below treat -1 as "contractor not in this level's team". Any other value is
		// used as an index into currentLevelAllyList for the portrait path and display name.
		int vigilanceNode = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.RayCase);
		int benjaminNode = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.EmiliaDeSoto);
		int valerieNode = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.Edgar);
		int firefightNode = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.Caia);
		int bugNode = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.Arcadi);
		int havocNode = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.ElenaFurey);

		string intro0 = "<color=cyan>[He looks good for an alcoholic who woke up on the wrong side of a gunfight. His voice is level, with an adrenal edge of growl, like a big cat getting ready to get rough.]</color>"+
			"\n\nThese scumbags didn't know my kid and wife weren't home. Didn't give a shit. You fucked up this time. Thought I was coming down hard on you before. When I'm done, "+
			"you're going to think a bridge fell on you.";
		List<DialogueLink> intro0Link = new List<DialogueLink> ();
		// intro0 is node 0 and links to intro1 at node 1, which in turn links to the first node of
		// whichever reputation branch follows.
		intro0Link.Add(new DialogueLink (nodeCount+1));
		currentDialogueNodeList.Add(new DialogueNode (nodeCount,intro0,false, intro0Link, billPortraitString, billCharacterNameString,3,-1,-1));
		nodeCount++;

		string intro1 = "<color=cyan>[He looks at you, nods his head about an inch.]</color>\n\n";
		List<DialogueLink> intro1Link = new List<DialogueLink> ();
		intro1Link.Add(new DialogueLink (nodeCount+1));
		currentDialogueNodeList.Add(new DialogueNode (nodeCount,intro1,false, intro1Link, billPortraitString, billCharacterNameString,3,-1,-1));
		nodeCount++;
		// Reputation strictly below 8.0 takes the hostile branch, and exactly 8.0 falls to the
		// else branch. Trace: without Edgar, outro0 becomes node 2; with Edgar, his line is node 2
		// and links to outro0 at node 3.
		if(GetPlayerReputation() <8.0f)
		{
			// Only Edgar gets an interjection here. His portrait path is "CharacterPortraits/"
			// plus his character name, so the portrait asset must be named exactly after the
			// character.
			if(valerieNode != -1)
			{
				string vigilance0 = "Wow... someone needs to take a chill pill.";
				List<DialogueLink> vigilance0Link = new List<DialogueLink> ();
				vigilance0Link.Add(new DialogueLink (nodeCount+1));
				currentDialogueNodeList.Add(new DialogueNode (nodeCount,vigilance0,false, vigilance0Link, "CharacterPortraits/"+gameDataScript.currentLevelAllyList[valerieNode].characterName, gameDataScript.currentLevelAllyList[valerieNode].characterName,0,-1,-1));
				nodeCount++;
			}
			string outro0 = "You're depopulating the criminal underworld like the black death. Your victims aren't exactly models of civic virtue, but the law's the law. "+
				"Right now, I've got bigger problems, but as soon as I put the lid on this fucking shit storm, you and I are going to have a chat, and you aren't going to like it. ";
			// outro0Link is left empty, so no node is linked after outro0 in the hostile branch.
			List<DialogueLink> outro0Link= new List<DialogueLink> ();

			currentDialogueNodeList.Add(new DialogueNode (nodeCount,outro0,false, outro0Link, billPortraitString, billCharacterNameString,3,-1,-1));
			nodeCount++;

		}
		else
		{

			string outroBill = "I don't agree with your methods, but I appreciate the help. Since you haven't killed everyone you've met, I'll assume a reasonable degree of intelligence and morality. "+
				"As far as police attention goes, I can't take you off the board, but I can move you a little further from the bullseye.";
		
		// In the cooperative branch intro1 (node 1) links to node 2. Tracing the adds gives
		// outroBill 2, outroBillB 3, selection menu 4, goodbye 5, A0 6, A1 7, and A2 8.
		List<DialogueLink> outroBillLink= new List<DialogueLink> ();
			outroBillLink.Add(new DialogueLink (nodeCount+1));
		currentDialogueNodeList.Add(new DialogueNode (nodeCount, outroBill ,false, outroBillLink, billPortraitString, billCharacterNameString, 3 , -1, -1));
		nodeCount++;
		
		List<DialogueEffect> outroBillDialogueEffectList = new List<DialogueEffect>();
		// This effect list is attached to outroBillB through the DialogueNode overload that takes
		// a DialogueEffect list. The two numbers are passed through as they stand.
		DialogueEffect outroBillDialogueEffect = new DialogueEffect(9, 3);
		outroBillDialogueEffectList.Add(outroBillDialogueEffect);
		
		string outroBillB = "Need to tip the press about this, fast. Have them here to catch the prowl cars shrieking in. Interviews. Create a media event I can use as a platform for more resources and emphasis on the mob. "+
			"Turn their own play against them. I'll let them know what you did too...  it'll make things go easier on you if you get caught.";
		
		List<DialogueLink> outroBillBLink= new List<DialogueLink> ();
		outroBillBLink.Add(new DialogueLink (nodeCount+1));
		currentDialogueNodeList.Add(new DialogueNode (nodeCount, outroBillB ,false, outroBillBLink, billPortraitString, billCharacterNameString, 3 , -1, outroBillDialogueEffectList, -1));
		nodeCount++;
		
		string selectionMenu = "";
		List<DialogueLink> selectionMenuLink= new List<DialogueLink> ();
		// The menu's two links are offsets +1 and +2, so the goodbye node must be added
		// immediately after the menu, and A0 immediately after goodbye. Inserting a node between
		// them would send a choice to the wrong line, for example "Take your leave" landing on A0.
		selectionMenuLink.Add(new DialogueLink (nodeCount+1, "Take your leave"));
			// The Presence option carries a DialogueAdvantageRequisite whose third argument is
			// computed by GetDialogueSkillCheckValue(7, 2) while the dialogue is being built. The
			// check value is therefore fixed at build time, not when the option is shown.
			selectionMenuLink.Add(new DialogueLink (nodeCount+2, "[Presence] Press Bill for Intel", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 2), 1)));
		// The menu node has empty text and uses the protagonist's portrait. It is the only node
		// here constructed with the boolean argument set to true.
		DialogueNode selectionMenuNode = new DialogueNode (nodeCount, selectionMenu ,true, selectionMenuLink, protagonistPortraitString, protagonistNameString);
		currentDialogueNodeList.Add(selectionMenuNode);
		nodeCount++;
		
		string selectionGoodBye = "<color=cyan>[Crisis averted. Time to get back and plan your next move.]</color>\n\n";
		List<DialogueLink> goodbyeLink= new List<DialogueLink> ();
		// goodbyeLink is empty, so nothing is linked after the "Take your leave" choice.
		currentDialogueNodeList.Add(new DialogueNode (nodeCount, selectionGoodBye ,false, goodbyeLink, protagonistPortraitString, protagonistNameString));						
		nodeCount++;

		string selectionDialogueA0= "Maybe there's some high ranking criminal out there giving you trouble. Maybe we could do something about that.";
		List<DialogueLink> selectionDialogueA0Link= new List<DialogueLink> ();
		selectionDialogueA0Link.Add(new DialogueLink (nodeCount+1));
		currentDialogueNodeList.Add(new DialogueNode (nodeCount,selectionDialogueA0,false, selectionDialogueA0Link, protagonistPortraitString, protagonistNameString));
		nodeCount++;

		string selectionDialogueA1= "I can't do that. Ah, dammit. May as well be hung for a sheep as a goat. ";
		List<DialogueLink> selectionDialogueA1Link= new List<DialogueLink> ();
		selectionDialogueA1Link.Add(new DialogueLink (nodeCount+1));
		currentDialogueNodeList.Add(new DialogueNode (nodeCount,selectionDialogueA1,false, selectionDialogueA1Link, billPortraitString, billCharacterNameString,3,-1,-1));
		nodeCount++;
		
		// Both outcomes add exactly one node at the same index (node 8 in the trace above), so
		// A1's link to nodeCount+1 resolves either way. Only the available-intel outcome attaches
		// a DialogueEffect list to that node.
		if(gameDataScript.CheckIfIntelIsAvailableAsADialogueReward(0, 3, false))
		{
			Debug.Log("MissionDialogueDatabase.GetTheHitPostMissionDialogue. Lieutenant intel can be revealed");
			List<DialogueEffect> selectionDialogueA2DialogueEffectList = new List<DialogueEffect>();
			DialogueEffect selectionDialogueA2DialogueEffect = new DialogueEffect(20, 0);
			selectionDialogueA2DialogueEffectList.Add(selectionDialogueA2DialogueEffect);
			
			string selectionDialogueA2= "I need this guy alive to strengthen an ongoing case. If you kill them, we're going to have a big problem. Do not kill them. I mean it.";
			List<DialogueLink> selectionDialogueA2Link= new List<DialogueLink> ();
			currentDialogueNodeList.Add(new DialogueNode (nodeCount,selectionDialogueA2,false, selectionDialogueA2Link, billPortraitString, billCharacterNameString,3,-1,selectionDialogueA2DialogueEffectList, -1));
			nodeCount++;
		}
		else
		{
			Debug.Log("MissionDialogueDatabase.GetTheHitPostMissionDialogue. Lieutenant intel CAN NOT be revealed");
			string selectionDialogueA2= "<color=cyan>[Bill throws some intel on high ranking gang members at you, but there's nothing you don't already know.]</color>";
			List<DialogueLink> selectionDialogueA2Link= new List<DialogueLink> ();
			currentDialogueNodeList.Add(new DialogueNode (nodeCount,selectionDialogueA2,false, selectionDialogueA2Link, billPortraitString, billCharacterNameString,3,-1,-1));
			nodeCount++;
		}
		}
		// Uses the MissionDialogue overload without location vectors; the four booleans are passed
		// as they stand.
		MissionDialogue currentMissionDialogue = new MissionDialogue (currentDialogueNodeList, true, false, true, true);
		return currentMissionDialogue;
	}



    #endregion Prison Station

    #region Graveyard

	/// <summary>
	/// Builds the graveyard scene. gangNoIn and cmtsIn are not read here. The node count varies
	/// with the team, as traced below.
	/// </summary>
	public MissionDialogue GetGraveDiggersPostMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn)
	{
		List<DialogueNode> currentDialogueNodeList = new List <DialogueNode>();
		
		string protagonistPortraitString = "CharacterPortraits/ProtagonistPortrait";
		string protagonistNameString = gameDataScript.allAlliesContainerList[0].characterName;
		
		Vector3 playerLocation = new Vector3 (13.6f, 9.0f, -20.5f);
		Vector3 enemyLocation = new Vector3 (45.0f, 135.0f, 0.0f);
		
		int vigilanceNode = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.RayCase);
		int benjaminNode = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.EmiliaDeSoto);
		int valerieNode = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.Edgar);
		int firefightNode = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.Caia);
		int bugNode = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.Arcadi);
		int havocNode = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.ElenaFurey);
		
		int nodeCount = 0;
		
		// heroStart0 is always node 0 and links to node 1, whichever node ends up there.
		string heroStart0 = "<color=cyan>[You pick up the stolen book and picture of Mr Lucky, place them in coffin next to the cadaver.]</color>";
		List<DialogueLink> heroStart0Link = new List<DialogueLink> ();
		heroStart0Link.Add(new DialogueLink (nodeCount+1));
		currentDialogueNodeList.Add(new DialogueNode (nodeCount,heroStart0,false, heroStart0Link, protagonistPortraitString, protagonistNameString));
		nodeCount++;

		// Ray Case's line is added only when he is in the current team, and it links to the next
		// node added.
		if(vigilanceNode != -1)
		{
			string vigilance0 = "It's what he would have wanted.";
			List<DialogueLink> vigilance0Link = new List<DialogueLink> ();
			vigilance0Link.Add(new DialogueLink (nodeCount+1));
			currentDialogueNodeList.Add(new DialogueNode (nodeCount,vigilance0,false, vigilance0Link, "CharacterPortraits/"+gameDataScript.currentLevelAllyList[vigilanceNode].characterName, gameDataScript.currentLevelAllyList[vigilanceNode].characterName,0,-1,-1));
			nodeCount++;
		}
		
		if(firefightNode != -1)
		{
			string firefight0 = "<color=cyan>[Caia shakes her head and gives you one of those looks, which for some reason makes you think of a television shampoo ad.]</color>";
			List<DialogueLink> firefight0Link = new List<DialogueLink> ();
			firefight0Link.Add(new DialogueLink (nodeCount+1));
			currentDialogueNodeList.Add(new DialogueNode (nodeCount,firefight0,false, firefight0Link, "CharacterPortraits/"+gameDataScript.currentLevelAllyList[firefightNode].characterName, gameDataScript.currentLevelAllyList[firefightNode].characterName,0,-1,-1));
			nodeCount++;
			
			string main0 = "Yeah, yeah, I know. It's been one of those days.";
			List<DialogueLink> main0Link = new List<DialogueLink> ();
			main0Link.Add(new DialogueLink (nodeCount+1));
			currentDialogueNodeList.Add(new DialogueNode (nodeCount,main0,false, main0Link, protagonistPortraitString, protagonistNameString));
			nodeCount++;
		}
		
		// This node comes from an overload that takes no ID, text or link list. nodeCount is still
		// incremented after it, so the IDs of later nodes keep matching their list positions.
		// Trace: with neither Ray Case nor Caia present it is node 1; with both present it is node
		// 4.
		currentDialogueNodeList.Add(new DialogueNode (true,0, 0,1));
		nodeCount++;
		
		List<DialogueEffect> mainAA0DialogueEffectList = new List<DialogueEffect>();
		// The effect is attached to mainAA0 through the overload that takes a DialogueEffect list;
		// the numbers are passed through unchanged.
		DialogueEffect mainAA0DialogueEffect = new DialogueEffect(11, 250);
		mainAA0DialogueEffectList.Add(mainAA0DialogueEffect);
		
		string mainAA0 = "<color=cyan>[You hone in on the churcher with the least broken bones, and just the right mix of terror and interest in self preservation and you make them talk. "+
		"You learn about a dumpster a few alleys away which churchers use as temporary storage for their ill gotten gains.]</color>";
		List<DialogueLink> mainAA0Link= new List<DialogueLink> ();
		// mainAA0 and mainA0 both get empty link lists, and no link built in this method points at
		// either of them. In the trace above they are nodes 2 and 3 with no contractors present,
		// or 5 and 6 with both.
		currentDialogueNodeList.Add(new DialogueNode (nodeCount,mainAA0,false, mainAA0Link, protagonistPortraitString, protagonistNameString, 0, -1, mainAA0DialogueEffectList));
		nodeCount++;
		
		string mainA0 = "<color=cyan>[Might have been a good opportunity to work over a chucher, but the dead are surprisingly resistant to interrogation. "+
			"The churchers, like the rest of the graveyard's customers, have all departed this world.]</color>";
		List<DialogueLink> mainA0Link= new List<DialogueLink> ();
		// Instead of an effect list, mainA0 passes a trailing 1 to a different DialogueNode
		// overload.
		currentDialogueNodeList.Add(new DialogueNode (nodeCount,mainA0,false, mainA0Link, protagonistPortraitString, protagonistNameString,0,-1,1));
		nodeCount++;
		
		// Unlike the prison station scene, this passes playerLocation and enemyLocation into the
		// MissionDialogue constructor along with the same four booleans.
		MissionDialogue currentMissionDialogue = new MissionDialogue (currentDialogueNodeList, playerLocation, enemyLocation, true, false, true, true);
		
		return currentMissionDialogue;
	}

    #endregion Graveyard
}
