using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class MissionDialogueDatabase : MonoBehaviour {

	/// <summary>
	/// Builds the Renko pre-combat dialogue as a flat node list in which node ids equal list
	/// indices. The mafia pair's names and portraits are fixed strings, not read from the criminal
	/// list. Renko's name comes from the first speaker position.
	/// </summary>
	public MissionDialogue GetKurtRenkoPreCombat(int gangNoIn, CityMapTileScript cmtsIn, List<int> additionalCharCriminalIdsIn = null) {

		List<DialogueNode> totDListOut = new List<DialogueNode>();
		
		string portraitLocationProtag = "CharacterPortraits/ProtagonistPortrait";
		string portraitLocationMaffioso = "CharacterPortraits/MafiaPortraits/MafiaMadeManF";
		string portraitLocationSurvivalist = "CharacterPortraits/SurvivalistPortraits/SurvivalistLieutenant3";
		//could possibly make these generic as well
		
		
		string protagName = gameDataScript.allAlliesContainerList[0].characterName;
		List<CharacterContainer> currentLevelEnemyList = gameDataScript.currentLevelCriminalContainerList;
		
		// Each of these is -1 when that contractor is not in the current level team. The blocks
		// below test for -1 before indexing currentLevelAllyList with it.
		int positionOfErykSummersInCurrentLevelTeam = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int) Enums.contractorEnum.RayCase);
		int positionOfHyperiusStormInCurrentLevelTeam = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int) Enums.contractorEnum.EmiliaDeSoto);
		int positionOfEdgarAlbertoInCurrentLevelTeam = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int) Enums.contractorEnum.Edgar);
		int positionOfMercyBalletInCurrentLevelTeam = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int) Enums.contractorEnum.Caia);
		int positionOfLucyGoosemanInCurrentLevelTeam = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int) Enums.contractorEnum.Arcadi);
		int positionOfValentinaKissInCurrentLevelTeam = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int) Enums.contractorEnum.ElenaFurey);
		
		List<int> enemySpeakerIndices = new List<int>();
		enemySpeakerIndices.Add(4);
		List<int> allySpeakerIndices = new List<int>();
		allySpeakerIndices.Add(0);
		
		// Reads gangNo from element 0, so the current level criminal list must not be empty when
		// this runs.
		List<int> positions = GetSpeakerPositions(gameDataScript.currentLevelCriminalContainerList[0].gangNo, gameDataScript.currentLevelCriminalContainerList, enemySpeakerIndices, allySpeakerIndices, cmtsIn, false);
		// positions is replaced by the result of the move, so every lookup below indexes the
		// reordered criminal list rather than the order GetSpeakerPositions saw.
		positions = MoveSpeakersToStartOfCriminalContainerList(positions, gameDataScript.currentLevelCriminalContainerList);
		
		// Only positions[0] is read because one enemy speaker was requested. Adding an entry to
		// enemySpeakerIndices needs a matching read here.
		int speakerEnemyPosition = positions[0];
		int speakerCriminalId = gameDataScript.currentLevelCriminalContainerList[positions[speakerEnemyPosition]].criminalID;
		int speakerGenderInt = gameDataScript.currentLevelCriminalContainerList[speakerEnemyPosition].gender;
		string speakerCharacterName = gameDataScript.currentLevelCriminalContainerList[speakerEnemyPosition].characterName;
		// The gender value is used directly as an index into the pronoun arrays, so it must lie
		// within their bounds.
		string personalPronounsUpperByEnemySpeakerGender = Enums.personalPronounsUpper[speakerGenderInt];
		string possessivePronounsLowerByEnemySpeakerGender = Enums.possessivePronounsLower[speakerGenderInt];
		
		// Callers must pass a list with at least two criminal ids. Both entries are read
		// unconditionally, even though the parameter defaults to null.
		int pcId = additionalCharCriminalIdsIn[0];
		string pcCharacterName = "Clara Moretti";
		string pcPortraitLocation = "CharacterPortraits/MafiaPortraits/MafiaMadeManF";
		
		int pcId2 = additionalCharCriminalIdsIn[1];
		string pcCharacterName2 = "Virgilo Ametti";
		string pcPortraitLocation2 = "CharacterPortraits/MafiaPortraits/MafiaAssociateM";
		
		Vector3 cameraStartingPositionIn = new Vector3(27.4f, 6f, -17.2f);
		Vector3 cameraStartingEulerAnglesIn = new Vector3(45, 0, 0);

	// Logs the enemy count next to the number of speakers requested, so a level with too few
	// criminals shows up before the position lookups.
	Debug.Log("MissionDialogueDatabase.KurtRenkoPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + enemySpeakerIndices.Count);

		int i = 0;
		string dialogueText = "<color=cyan>[Kurt Renko. Ex arms dealer. Mainly involved in the organisational side of things. The survivalist's negotiator and violent envoy to the world. Been looking forward to putting this guy out of action. Looks like he and his crew are waiting for something.]</color>";
		List<DialogueLink> tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //Continue
		//create dialogue node
		DialogueNode dialogueNode = new DialogueNode(i, dialogueText, false, tempDL, portraitLocationProtag, protagName);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		//either attack or trap menu
		string dialogueText1 = "";
		tempDL = new List<DialogueLink>();
		// Link targets are relative to i and every node is added and then i is incremented, so
		// each node's id equals its index in totDListOut. At i = 1, Attack goes to node 2 and Wait
		// to node 3. Nodes 2 and 3 must stay in this order directly after the menu.
		tempDL.Add(new DialogueLink(i + 1, "Attack"));
		tempDL.Add(new DialogueLink(i + 2, "Wait"));
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText1, true, tempDL, portraitLocationProtag, protagName);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		//enemies are obviously waiting for something/somone, attack them
		List<DialogueEffect> tempDE = new List<DialogueEffect>();
		DialogueEffect tempDialogueEffectBoss = new DialogueEffect((int) Enums.DialogueEffects.MoveRenkoUp3, 0);
		tempDE.Add(tempDialogueEffectBoss);
		string dialogueText2 = "<color=cyan>[The survivalists aren't attempting to conceal themselves. Whoever they are waiting for are more likely to be hostile to you. Better to hit them now.]</color>";
		List<DialogueLink> tempDL2 = new List<DialogueLink>();
		// tempDL2 stays empty, so choosing Attack ends the dialogue on this node with its one
		// effect. Only the Wait branch goes on to the meeting.
		DialogueNode dialogueNode2 = new DialogueNode(i, dialogueText2, false, tempDL2, portraitLocationProtag, protagName, 0, -1, tempDE);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode2);
		i++;
		
		List<DialogueEffect> tempDE2 = new List<DialogueEffect>();
		DialogueEffect tempDialogueEffect = new DialogueEffect((int) Enums.DialogueEffects.MoveRenkoUp2, -1);
		DialogueEffect tempDialogueEffect2 = new DialogueEffect((int) Enums.DialogueEffects.MoveRenkoForward2, -1);
		//finish mission
		DialogueEffect tempDialogueEffect3 = new DialogueEffect(true, (int) Enums.DialogueEffects.FinishMission);
		tempDE2.Add(tempDialogueEffect);
		tempDE2.Add(tempDialogueEffect2);
		tempDE2.Add(tempDialogueEffect3);
		
		// Reached only from the Wait choice. Its effects list holds the two Renko moves and then
		// the finish-mission effect, in that order.
		string dialogueText3 = "<color=cyan>[You watching Renko pacing, growing increasingly irate. Patience obviously not a forte. A black city car draws into the lot. Two figures emerge. It's... the fucking mob. Content with working their own territories, Reiker's gangs have tended to stay out of each other's affairs. Until now.]</color>";
		tempDL = new List<DialogueLink>();
		// Leads to Elena's line when she is in the team, otherwise straight to the mafia
		// negotiator.
		tempDL.Add(new DialogueLink(i + 1)); //first response, or if no more, exit the dialogue
		//create dialogue node
		DialogueNode dialogueNode3 = new DialogueNode(i, dialogueText3, false, tempDL, portraitLocationProtag, protagName, 0, -1, tempDE2);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode3);
		i++;
		
		// An ally block inserts nodes only when that ally is in the current team, which shifts the
		// ids of every later node by one. The relative i + n links keep the chain intact, but a
		// hard-coded id anywhere below would break.
		if (positionOfValentinaKissInCurrentLevelTeam != -1) { //if the ally has been recruited at some point, add their portrait etc
			string dialogueText4 = "<color=cyan>[Elena watches Renko intently, studying her prey. She seems more calmly detached than usual, which troubles you.]</color>";
			List<DialogueLink> tempDL4 = new List<DialogueLink>();
			tempDL4.Add(new DialogueLink(i + 1)); //first response, or if no more, exit the dialogue
			//create dialogue node
			DialogueNode dialogueNode4 = new DialogueNode(i, dialogueText4, false, tempDL4, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfValentinaKissInCurrentLevelTeam].characterName, gameDataScript.currentLevelAllyList[positionOfValentinaKissInCurrentLevelTeam].characterName);
			//add it to the list for later retrieval on start of combat
			totDListOut.Add(dialogueNode4);
			i++;
		}
		
		List<DialogueEffect> tempDE5 = new List<DialogueEffect>();
		DialogueEffect tempDialogueEffect5 = new DialogueEffect((int) Enums.DialogueEffects.MoveRenkoUp3, 1);
		tempDE5.Add(tempDialogueEffect5);
		
		string dialogueText5 = "Mister Renko, we appreciate you taking the time to see...";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //first response, or if no more, exit the dialogue
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText5, false, tempDL, portraitLocationMaffioso, pcCharacterName, 1, 0, tempDE5);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		string dialogueText6 = "Cut the bullshit. Got a lot of things to do. Tell me why I'm standing here.";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //Continue
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText6, false, tempDL, portraitLocationSurvivalist, speakerCharacterName, 1, 0);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		string dialogueText7 = "It's the Vigilante. He's severely disrupting our operations. We know he's doing the same to you. We want to co-operate to eliminate him and his team.";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //Continue
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText7, false, tempDL, portraitLocationMaffioso, pcCharacterName, 1, 0);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		if (positionOfErykSummersInCurrentLevelTeam != -1) { //if the ally has been recruited at some point, add their portrait etc
			string dialogueText4 = "Our success curtailing crime results in the first known collaboration between two major Reiker criminal organisations. Ironic.";
			List<DialogueLink> tempDL4 = new List<DialogueLink>();
			tempDL4.Add(new DialogueLink(i + 1)); //first response, or if no more, exit the dialogue
			//create dialogue node
			DialogueNode dialogueNode4 = new DialogueNode(i, dialogueText4, false, tempDL4, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfErykSummersInCurrentLevelTeam].characterName, gameDataScript.currentLevelAllyList[positionOfErykSummersInCurrentLevelTeam].characterName);
			//add it to the list for later retrieval on start of combat
			totDListOut.Add(dialogueNode4);
			i++;
		}
		
		
		string dialogueText8 = "What's the matter? Can't handle him yourself?";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //response 0
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText8, false, tempDL, portraitLocationSurvivalist, speakerCharacterName, 1, 0);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		string dialogueText9 = "<color=cyan>[The mafia negotiator does her best not to react to the insult.]</color>\n\nWe've wounded him seriously on a number of occasions, but he just won't stop coming after us.";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //Continue
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText9, false, tempDL, portraitLocationMaffioso, pcCharacterName, 1, 0);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		string dialogueText10 = "Maybe you should take it easy, Renko.";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //Continue
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText10, false, tempDL, pcPortraitLocation2, pcCharacterName2, 1, 0);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		string dialogueText11 = "<color=cyan>[A cold smile twists Renko's lips. He eyeballs the mafioso until his gaze drops to the pavement. You get the impression that Renko's abrasiveness is geared towards determining the strength of his bargaining position, rather than ruffling feathers.]</color>\n\n";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //response 0
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText11, false, tempDL, portraitLocationSurvivalist, speakerCharacterName, 1, 0);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		string dialogueText12 = "I didn't send for you. You sent for me. I don't run away from cops. I kill 'em. I can kill this asshole for you too. What are you going to do for me?";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //response 0
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText12, false, tempDL, portraitLocationSurvivalist, speakerCharacterName, 1, 0);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		string dialogueText13 = "We can finance and source any hardware you need. Control of the operation is yours, but we need some of our guys on the ground. A retainer now, financing when you need it and 40K if you get the job done.";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //response 1
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText13, false, tempDL, portraitLocationMaffioso, pcCharacterName, 1, 0);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		string dialogueText14 = "When I get the job done, you'll pay me 50,000.";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //Continue
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText14, false, tempDL, portraitLocationSurvivalist, speakerCharacterName, 1, 0);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		string dialogueText15 = "<color=cyan>[Listening to a group of killers haggle over how much your life is worth. Surreal. Can't let the Mafiosi away. Have to sever the tendrils growing between these organisations.]</color>";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //response 0
		DialogueNode dialogueNode15 = new DialogueNode(i, dialogueText15, false, tempDL, portraitLocationProtag, protagName);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode15);
		i++;
		
		// Like node 1, this choice node has empty text and passes true. Its lines appear only as
		// the link labels.
		string dialogueText16 = "";
		tempDL = new List<DialogueLink>();
		// -1 matches no node id, since ids start at 0.
		tempDL.Add(new DialogueLink(-1, "Attack")); //normal attack order
		// Presence jumps to i + 2 and so skips the reposition node at i + 1, landing on the taunt
		// and then stepping out of hiding. With neither optional ally this menu is node 15, so
		// Presence goes to 17 and Bypass to 16. With both Elena's and the Eryk Summers position's
		// lines added it is node 17, so Presence goes to 19 and Bypass to 18.
		tempDL.Add(new DialogueLink(i + 2, "[Presence] Walk in to their midst", new DialogueAdvantageRequisite((int) Enums.dialogueEffectRequirements.Skill, (int) Enums.charSkillsEnum.Presence, GetDialogueSkillCheckValue((int) Enums.charSkillsEnum.Presence, 2), 1)));
		tempDL.Add(new DialogueLink(i + 1, "[Bypass] Get to a better position", new DialogueAdvantageRequisite((int) Enums.dialogueEffectRequirements.Skill, (int) Enums.charSkillsEnum.Bypass, GetDialogueSkillCheckValue((int) Enums.charSkillsEnum.Bypass, 1), 1)));
		DialogueNode dialogueNode16 = new DialogueNode(i, dialogueText16, true, tempDL, portraitLocationProtag, protagName);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode16);
		i++;
		
		List<DialogueEffect> tempDE17 = new List<DialogueEffect>();
		DialogueEffect tempDialogueEffect18 = new DialogueEffect((int) Enums.dialogueEffectType.Reposition, 3);
		tempDE17.Add(tempDialogueEffect18);
		
		string dialogueText17 = "<color=cyan>[You quickly and quietly get into a better position, as they make the arrangements for your death.]</color>";
		tempDL = new List<DialogueLink>();
		// No links are added, so, like the last node, picking Bypass ends the dialogue here after
		// the reposition effect. The Presence route never passes through this node.
		DialogueNode dialogueNode17 = new DialogueNode(i, dialogueText17, false, tempDL, portraitLocationProtag, protagName, 0, -1, tempDE17);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode17);
		i++;
		
		string dialogueText18 = "What's the matter? Am I getting to you? Sounds like you want rid of me bad.";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //response 0
		// Reached only from the Presence choice. It falls through to stepping out of hiding.
		DialogueNode dialogueNode18 = new DialogueNode(i, dialogueText18, false, tempDL, portraitLocationProtag, protagName);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode18);
		i++;
		
		
		
		List<DialogueEffect> tempDE19 = new List<DialogueEffect>();
		DialogueEffect tempDialogueEffect19 = new DialogueEffect(true, false, 0, 0, -1);
		tempDE19.Add(tempDialogueEffect19);
		
		string dialogueText19 = "<color=cyan>[You confidently step out of hiding]</color>\n\nHere I am.";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //response 0
		DialogueNode dialogueNode19 = new DialogueNode(i, dialogueText19, false, tempDL, portraitLocationProtag, protagName, 0, -1, tempDE19);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode19);
		i++;
		
		// The Edgar effect passes the contractor enum value, where the step-out effect above
		// passes -1.
		if (positionOfEdgarAlbertoInCurrentLevelTeam != -1) { //if the ally has been recruited at some point, add their portrait etc
			List<DialogueEffect> tempDEEdgar = new List<DialogueEffect>();
			DialogueEffect tempDialogueEffectEdgar = new DialogueEffect(true, false, 0, 1, (int) Enums.contractorEnum.Edgar);
			tempDEEdgar.Add(tempDialogueEffectEdgar);
			
			string dialogueText21 = "<color=cyan>[Edgar walks to your side, crams a handful of cashew nuts into his mouth. He crumples the empty bag, tosses it, grabs an incendiary grenade, pulls the pin.]</color>\n\nYou're all gonna die screaming. And on fire.";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //response 0
			DialogueNode dialogueNode21 = new DialogueNode(i, dialogueText21, false, tempDL, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfEdgarAlbertoInCurrentLevelTeam].characterName, gameDataScript.currentLevelAllyList[positionOfEdgarAlbertoInCurrentLevelTeam].characterName, 0, -1, tempDEEdgar);
			//add it to the list for later retrieval on start of combat
			totDListOut.Add(dialogueNode21);
			i++;
		}
		
		// Both the Presence route and Edgar's optional line arrive here, because Edgar's node
		// links to i + 1 at whatever id it received.
		string dialogueText20 = "Aww fuck!";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //response 0
		DialogueNode dialogueNode20 = new DialogueNode(i, dialogueText20, false, tempDL, portraitLocationMaffioso, pcCharacterName, 1, 0);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode20);
		i++;
		
		//last node, no links means exit dialogue
		string dialogueText22 = "We can take him. Keep your head. And remember, we have a deal.";
		// Left empty so this final node has no links.
		List<DialogueLink> tempDL22 = new List<DialogueLink>();
		dialogueNode = new DialogueNode(i, dialogueText22, false, tempDL22, portraitLocationSurvivalist, speakerCharacterName, 1, 0);
		//add it to the list for later retrieval on start of combat
		totDListOut.Add(dialogueNode);
		i++;
		
		MissionDialogue missionDialogueOut = new MissionDialogue(totDListOut, cameraStartingPositionIn, cameraStartingEulerAnglesIn,
																								true,
																								true, false, true);

		return missionDialogueOut;
	}
	
	/// <summary>
	/// Builds the Venturi pre-combat dialogue with two enemy speakers. The builder is a fixed name
	/// and portrait, not a criminal from the level list. Emilia's optional block adds fourteen
	/// nodes, including a skill-check branch that rejoins the main line.
	/// </summary>
	public MissionDialogue GetSylvestraVenturiPreCombat(int gangNoIn, CityMapTileScript cmtsIn) {

		List<DialogueNode> tot2DListOut = new List<DialogueNode>();
		
		string portraitLocationProtag = "CharacterPortraits/ProtagonistPortrait";
		string protagName = gameDataScript.allAlliesContainerList[0].characterName;
		List<CharacterContainer> currentLevelEnemyList = gameDataScript.currentLevelCriminalContainerList;
		int positionOfErykSummersInCurrentLevelTeam = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int) Enums.contractorEnum.RayCase);
		int positionOfHyperiusStormInCurrentLevelTeam = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int) Enums.contractorEnum.EmiliaDeSoto);
		int positionOfEdgarAlbertoInCurrentLevelTeam = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int) Enums.contractorEnum.Edgar);
		int positionOfMercyBalletInCurrentLevelTeam = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int) Enums.contractorEnum.Caia);
		int positionOfLucyGoosemanInCurrentLevelTeam = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int) Enums.contractorEnum.Arcadi);
		int positionOfValentinaKissInCurrentLevelTeam = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int) Enums.contractorEnum.ElenaFurey);
		
		List<int> enemySpeakerIndices = new List<int>();
		// Two enemy speakers are requested, so positions[0] and positions[1] are both read below.
		enemySpeakerIndices.Add(4);
		enemySpeakerIndices.Add(1);
		List<int> allySpeakerIndices = new List<int>();
		allySpeakerIndices.Add(1);
		allySpeakerIndices.Add(0);
		
		List<int> positions = GetSpeakerPositions(gameDataScript.currentLevelCriminalContainerList[0].gangNo, gameDataScript.currentLevelCriminalContainerList, enemySpeakerIndices, allySpeakerIndices, cmtsIn, false);
		positions = MoveSpeakersToStartOfCriminalContainerList(positions, gameDataScript.currentLevelCriminalContainerList);
		
		int speaker1EnemyPosition = positions[0];
		int speaker1CriminalId = gameDataScript.currentLevelCriminalContainerList[positions[speaker1EnemyPosition]].criminalID;
		int speaker1GenderInt = gameDataScript.currentLevelCriminalContainerList[speaker1EnemyPosition].gender;
		string speaker1CharacterName = gameDataScript.currentLevelCriminalContainerList[speaker1EnemyPosition].characterName;
		// Speaker 1's portrait is a fixed path, while speaker 2's is taken from the container
		// data.
		string speaker1PortraitLocation = "CharacterPortraits/MafiaPortraits/MafiaLieutenant1";
		string personalPronounsUpperByEnemySpeaker1Gender = Enums.personalPronounsUpper[speaker1GenderInt];
		string possessivePronounsLowerByEnemySpeaker1Gender = Enums.possessivePronounsLower[speaker1GenderInt];
		
		int speaker2EnemyPosition = positions[1];
		int speaker2CriminalId = gameDataScript.currentLevelCriminalContainerList[positions[speaker2EnemyPosition]].criminalID;
		int speaker2GenderInt = gameDataScript.currentLevelCriminalContainerList[speaker2EnemyPosition].gender;
		string speaker2CharacterName = gameDataScript.currentLevelCriminalContainerList[speaker2EnemyPosition].characterName;
		string speaker2PortraitLocation = gameDataScript.currentLevelCriminalContainerList[speaker2EnemyPosition].portraitLocation;
		
		// The builder is given a fixed name and portrait, so no criminal list entry is needed for
		// him.
		string speaker2PortraitLocationOveride = "CharacterPortraits/Joe Crick";
		string speaker2CharacterNameOveride = "Joe Crick";
		
		
		Vector3 cameraStartingPositionIn = new Vector3(17.4f, 6f, -30.8f);
		Vector3 cameraStartingEulerAnglesIn = new Vector3(45, 0, 0);

	Debug.Log("MissionDialogueDatabase.SylvestraPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + enemySpeakerIndices.Count);

		int i = 0;
		string dialogueText = "<color=cyan>[He's young, but not young enough to be this naive. He seems intent on becoming the next Jimmy Hoffa.]</color>\n\nWe're the ones busting our asses all day. We know you're getting paid for 8 men. We just want fair play. You guys can understand that, right?";
		List<DialogueLink> tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //Continue
		//create dialogue node
		DialogueNode dialogueNode = new DialogueNode(i, dialogueText, false, tempDL, speaker2PortraitLocationOveride, speaker2CharacterNameOveride);
		//add it to the list for later retrieval on start of combat
		tot2DListOut.Add(dialogueNode);
		i++;
		
		// The pronoun and gender noun follow speaker 2's gender, so this text adapts to whichever
		// criminal fills that position.
		string dialogueText2 = "<color=cyan>[The assassin cracks " + Enums.possessivePronounsLower[speaker2GenderInt] + " neck and regards the builder with the dead shark eyes of a " + Enums.genderNounLower[speaker2GenderInt] + " who's done the undertaking industry a lot of good.]</color>";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //Continue
		// This is the only node passing 1, 1. The speaker 1 nodes pass 1, 0.
		dialogueNode = new DialogueNode(i, dialogueText2, false, tempDL, speaker2PortraitLocation, speaker2CharacterName, 1, 1);
		tot2DListOut.Add(dialogueNode);
		i++;
		
		string dialogueText3 = "<color=cyan>[Losing his nerve. Raises his hands in a placatory gesture. Light catches on a wedding ring.]</color>\n\nWhat we're getting barely covers rent and food. We...we just want standard rates.";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //Continue
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText3, false, tempDL, speaker2PortraitLocationOveride, speaker2CharacterNameOveride);
		//add it to the list for later retrieval on start of combat
		tot2DListOut.Add(dialogueNode);
		i++;
		
		string dialogueText4 = "<color=cyan>[The assassin glances at your target, a slickster in a tailored suit. The minute shake of her head is the end of the young man's life.]</color>\n\nOrators have a way of dying young.";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //Continue
		//create dialogue node
		dialogueNode = new DialogueNode(i, dialogueText4, false, tempDL, speaker1PortraitLocation, speaker1CharacterName, 1, 0);
		//add it to the list for later retrieval on start of combat
		tot2DListOut.Add(dialogueNode);
		i++;

		// All fourteen of Emilia's nodes sit inside this block. Without her, node 3 links straight
		// to the assassin's line.
		if (positionOfHyperiusStormInCurrentLevelTeam != -1) { //if the ally has been recruited at some point, add their portrait etc
			string dialogueText5 = "If you do anything exciting, it's going to be really bad for your health.";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //Continue
			//create dialogue node
			dialogueNode = new DialogueNode(i, dialogueText5, false, tempDL, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName, gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode);
			i++;
			
			string dialogueText6 = "<color=cyan>[The assassin stiffens. Sylvestra Venturi turns. Flashes a smug smile that you'd like to take a pair of pliers to.]</color>\n\nEmilia DeSoto.";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //Continue
			dialogueNode = new DialogueNode(i, dialogueText6, false, tempDL, speaker1PortraitLocation, speaker1CharacterName, 1, 0);
			tot2DListOut.Add(dialogueNode);
			i++;
			
			string dialogueText7 = "You know my name. I'm real scared. I know a few things about you too, asshole. I know you're the one who got to my father. Turned him against everything he stood for. You broke him. Now, I'm going to break you.";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //Continue
			//create dialogue node
			dialogueNode = new DialogueNode(i, dialogueText7, false, tempDL, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName, gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode);
			i++;
			
			string dialogueText8 = "I paid him handsomely for a few favours. You came here looking for revenge, redemption - whatever, but you don't even know why he took the money.";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //Continue
			DialogueNode dialogueNode8 = new DialogueNode(i, dialogueText8, false, tempDL, speaker1PortraitLocation, speaker1CharacterName, 1, 0);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode8);
			i++;
			
			string dialogueText9 = "His motivation was widely publicised. Gambling.";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //Continue
			dialogueNode = new DialogueNode(i, dialogueText9, false, tempDL, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName, gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode);
			i++;
			
			string dialogueText10 = "Had nothing to do with card, coin or dice. Now, what could have happened to all that money? ";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //Continue
			dialogueNode = new DialogueNode(i, dialogueText10, false, tempDL, speaker1PortraitLocation, speaker1CharacterName, 1, 0);
			tot2DListOut.Add(dialogueNode);
			i++;
			
			string dialogueText11 = "Put your hands up and get on your knees. Or don't if you want to do this the hard way. All the same to me.";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //Continue
			dialogueNode = new DialogueNode(i, dialogueText11, false, tempDL, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName, gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName);
			tot2DListOut.Add(dialogueNode);
			i++;
			
			string dialogueText12 = "The money's right here.";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //Continue
			dialogueNode = new DialogueNode(i, dialogueText12, false, tempDL, speaker1PortraitLocation, speaker1CharacterName, 1, 0);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode);
			i++;
			
			string dialogueText13 = "The fuck are you talking about?";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //Continue
			dialogueNode = new DialogueNode(i, dialogueText13, false, tempDL, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName, gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode);
			i++;
			
			string dialogueText14 = "It's inside you. You developed a heart condition, as a child, arrhythmia. He had no health insurance, couldn't get a loan. We couldn't provide one on account of his profession, so he offered to do us a couple of favours instead.";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //Continue
			dialogueNode = new DialogueNode(i, dialogueText14, false, tempDL, speaker1PortraitLocation, speaker1CharacterName, 1, 0);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode);
			i++;
			
			string dialogueText15 = "Lying... you're lying. I'd have found out.";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //Continue
			dialogueNode = new DialogueNode(i, dialogueText15, false, tempDL, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName, gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode);
			i++;
			
			string dialogueText16 = "Not if he didn't want you to. His crime was so damning that the mitigating circumstances of duty to a child would have made no difference in court. I'd guess he lied to spare you.";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //Continue
			dialogueNode = new DialogueNode(i, dialogueText16, false, tempDL, speaker1PortraitLocation, speaker1CharacterName, 1, 0);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode);
			i++;
			
			string dialogueText17 = "<color=cyan>[She's really doing a number on De Soto. Putting her too off-balance to be any good in a fight. Need to do something.]</color>";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //respond 0
			DialogueNode dialogueNode17 = new DialogueNode(i, dialogueText17, false, tempDL, portraitLocationProtag, protagName);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode17);
			i++;
			
			string dialogueText18 = "";
			tempDL = new List<DialogueLink>();
			// Both choices are offered. The plain one leads to the failure node at i + 1 and the
			// Presence check leads to the success node at i + 2, so these three nodes must stay in
			// this order.
			tempDL.Add(new DialogueLink(i + 1, "Attempt to focus Emilia on the threat at hand"));
			tempDL.Add(new DialogueLink(i + 2, "[Presence] Focus Emilia on the threat at hand", new DialogueAdvantageRequisite((int) Enums.dialogueEffectRequirements.Skill, (int) Enums.charSkillsEnum.Presence, GetDialogueSkillCheckValue((int) Enums.charSkillsEnum.Presence, 2), 1)));
			DialogueNode dialogueNode18 = new DialogueNode(i, dialogueText18, true, tempDL, portraitLocationProtag, protagName);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode18);
			i++;

			List<DialogueEffect> tempDE18 = new List<DialogueEffect>();
			// These effects take the team position, not the contractor id used by the Edgar
			// effect. Inside this block the position is never -1.
			DialogueEffect tempDialogueEffect18a = new DialogueEffect(false, true, 0, 1, positionOfHyperiusStormInCurrentLevelTeam);
			DialogueEffect tempDialogueEffect18b = new DialogueEffect(false, true, 0, 0, positionOfHyperiusStormInCurrentLevelTeam);
			
			tempDE18.Add(tempDialogueEffect18a);
			tempDE18.Add(tempDialogueEffect18b);
			
			string dialogueText19a = "De Soto. Emilia!\n\n<color=cyan>[You can't even get her attention, much less focus her on the coming fight.]</color>";
			tempDL = new List<DialogueLink>();
			// i + 3 skips the success line and Emilia's reply (two nodes) and rejoins at the
			// assassin's line after this block. With this block present, the menu is node 17:
			// failure is 18 and links to 21, and success is 19.
			tempDL.Add(new DialogueLink(i + 3)); //ressumption of main
			// Only the failure node carries tempDE18. The success route through 19b has no
			// effects.
			DialogueNode dialogueNode19a = new DialogueNode(i, dialogueText19a, false, tempDL, portraitLocationProtag, protagName, 0, -1, tempDE18);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode19a);
			i++;
			
			//if success
			string dialogueText19 = "De Soto. Emilia! Look at me! I don't know if there's truth to this, but she's trying to mess with your head, and it's working. Stay on point. We'll figure this out later.\n\n";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //respond 0
			DialogueNode dialogueNode19b = new DialogueNode(i, dialogueText19, false, tempDL, portraitLocationProtag, protagName);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode19b);
			i++;
			
			string dialogueText20 = "<color=cyan>[With an effort, she shakes it off, departing the inner world imprisoning her thoughts.]</color>\n\nOkay, Sam. I'm right here.";
			tempDL = new List<DialogueLink>();
			tempDL.Add(new DialogueLink(i + 1)); //response 1
			dialogueNode = new DialogueNode(i, dialogueText20, false, tempDL, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName, gameDataScript.currentLevelAllyList[positionOfHyperiusStormInCurrentLevelTeam].characterName);
			//add it to the list for later retrieval on start of combat
			tot2DListOut.Add(dialogueNode);
			i++;
		}
		
		// This is the rejoin point for both Emilia branches and for the run without her. The
		// failure node's i + 3 link depends on exactly two nodes sitting between it and this line.
		string dialogueText21 = "<color=cyan>[At a nod from Venturi, the assassin loosens a button on " + Enums.possessivePronounsLower[speaker2GenderInt] + " coat, slowly reaches inside.]</color>";
		tempDL = new List<DialogueLink>();
		tempDL.Add(new DialogueLink(i + 1)); //Continue
		dialogueNode = new DialogueNode(i, dialogueText21, false, tempDL, speaker1PortraitLocation, speaker1CharacterName, 1, 0);
		tot2DListOut.Add(dialogueNode);
		i++;

		string dialogueText22 = "<color=cyan>[You call out to the construction worker.]</color>\n\nYou're fighting for your life, whether you realise it or not.";
		List<DialogueLink> tempDL22 = new List<DialogueLink>();
		// tempDL22 stays empty, so this node closes the dialogue.
		DialogueNode dialogueNode22 = new DialogueNode(i, dialogueText22, false, tempDL22, portraitLocationProtag, protagName);
		//add it to the list for later retrieval on start of combat
		tot2DListOut.Add(dialogueNode22);
		i++;

		MissionDialogue missionDialogueOut = new MissionDialogue(tot2DListOut, cameraStartingPositionIn, cameraStartingEulerAnglesIn,
																								true,
																								true, false, true);

		
		return missionDialogueOut;
	}
	


}
