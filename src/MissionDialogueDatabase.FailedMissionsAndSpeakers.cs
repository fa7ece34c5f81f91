/*
 * Builds the post-mission dialogue for three failed missions and for the blackmail mission, and
 * holds the helpers that dialogue code shares: skill-check targets scaled by the player's level,
 * reputation and level lookups, searches of the current level team, and selection of enemy
 * speakers. Each dialogue is a list of DialogueNode objects with ids counted up from 0. Each node
 * links to the id after it, the last node has an empty link list, and the list is wrapped in a
 * MissionDialogue. GetSpeakerPositions matches enemies to required speaker roles and falls back on
 * ReplaceAnyCharactersNotInEnemyList, which regenerates random enemies to fill any role left open.
 * MoveSpeakersToStartOfCriminalContainerList then takes such a position list and swaps the
 * speakers to the front of the criminal list. Entry 0 of allAlliesContainerList is read as the
 * player throughout.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MissionDialogueDatabase : MonoBehaviour
{

	/// <summary>
	/// Members take implicit values from 0 in declaration order, so NoEncounter is 0 and
	/// NumberOfEncounters, the last member, is 65, the count of the members before it. Inserting or
	/// reordering a member shifts every later value and changes the meaning of any int stored or
	/// compared against the old numbering. Adding a member just before NumberOfEncounters keeps all
	/// earlier values.
	/// </summary>
	public enum MissionDialogueEnum
	{
		NoEncounter,
		ElenaFureyPreCombat,
		NoEncounter2,
		FirstMissionPreCombat,
		FirstMissionPostCombat,
		EmiliaDeSotoPostCombat,
		WolvesOfTheNightPreCombat,
		MeltdownPreCombat,
		RayCasePreCombat,
		ProphetsOfTheFallPreCombat,
		PoisonedChalicePreCombat,
		BreakInPreCombat,
		TheHitPreCombat,
		GraveRobbersPreCombat,
		BootleggersPreCombat,
		GrandTheologyPreCombat,
		BarbariansNonCombat,
		BlackmailPreCombat,
		EscortMissionOnePreCombat,
		DilettantePreCombat,
		CudaPreCombat,
		CudaPostCombat,
		PrecipiceNonCombat,
		IntimidationPreCombat,
		AmbushPreCombat,
		ArcadiPreCombat,
		MethodActorNonCombat,
		FromThePastPreCombat,
		FromThePastPostCombat,
		EdgarPreCombat,
		EdgarPostCombat,
		CaiaPreCombat,
		RayPostCombat,
		EmiliaPostCombat,
		ElenaPostCombat,
		InsuranceClaimPreCombat,
		Rookie,
		DroppedWallet,
		SpareChange,
		DilettantePostCombat,
		InsuranceClaimPostCombat,
		MeltdownPostCombat,
		TheHitPostCombat,
		GraveDiggersPostCombat,
		ChurcherBossPreCombat,
		SurvivalistBossPreCombat,
		MafiaBossPreCombat,
		KenReinerPreCombat,
		KenReinerPostCombat,
		KenReinerPostCombatNoElenaFurey,
		SylvestraVenturiPreCombat,
		SylvestraVenturiPostCombat,
		TalGreviouxPreCombat,
		TalGreviouxPostCombat,
		RicoLucchesiPreCombat,
		RicoLucchesiPostCombat,
		StatueBreakers,
		JanaMattyhsPreCombat,
		ArnanTatePreCombat,
		MeltdownFailPostCombat,
		TheHitFailPostCombat,
		BlackMailPostCombat,
		BlackmailFailPostCombat,
		InsuranceClaimFailPostMission,
		SurvivalistBossPostCombat,
		NumberOfEncounters
	}

	/// <summary>
	/// Values are Easy 0, Medium 1 and Hard 2. GetDialogueSkillCheckValue uses them directly as
	/// indexes into the per-skill points-per-level arrays, so this order has to match the order of
	/// entries in those arrays.
	/// </summary>
	public enum SkillCheckDifficulty
	{
		Easy,
		Medium,
		Hard
	}


	// Mission Dialogue Resolves

	//Timeline of events.

	public MissionDialogue GetTheHitFailPostMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn)
	{
		//unavoidable fail mission

		List<DialogueNode> dialogueNodeList = new List<DialogueNode> ();

		// Narrator and protagonist nodes share this speaker: a fixed portrait path and the name of
		// the first entry in allAlliesContainerList, which the code treats as the player.
		string dialogueSpeakerPortraitName = "CharacterPortraits/ProtagonistPortrait";
		string dialogueSpeakerName = gameDataScript.allAlliesContainerList [0].characterName;

		List<CharacterContainer> criminalCharacterContainerList = gameDataScript.currentLevelCriminalContainerList;

		Vector3 cameraPosition = new Vector3 (12.66f, 9f, -26.6f);
		Vector3 cameraEuler = new Vector3 (45f, 180f, 0f);

		int currentDialogueNodeInt = 0;

		// Each lookup returns the ally's index in currentLevelAllyList, or -1 when that contractor
		// is not in the team. In this method only the De Soto and Edgar results change which nodes
		// are built.
		int vigilanteTwoPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
		int deSotoPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
		int allyPosition2 = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
		int vigilanteFivePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
		int vigilanteThreePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
		int vigilanteZeroPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

		//	1) The Narrator
		string narratorText = "<color=cyan>[You take down the last mafiosi and rush to Bill Manning. Lot of blood, but still breathing, still a chance. An ambulance wails re-assuringly in the distance.]</color>\n\n";
		// The link target is currentDialogueNodeInt + 1, taken before the counter moves, so it
		// points at whichever node is added next. This holds even when an optional node further
		// down is skipped.
		List<DialogueLink> narratorDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		dialogueNodeList.Add (new DialogueNode (currentDialogueNodeInt, narratorText, false, narratorDialogueLinkList, dialogueSpeakerPortraitName, dialogueSpeakerName, factionIDIn: 0));
		currentDialogueNodeInt++;
		//	2) my response to the sitation
		if (deSotoPosition != -1) 
		{
			// With De Soto in the team, this beat is spoken by her. Her portrait path is
			// "CharacterPortraits/" joined to her character name, so the path follows the name
			// exactly.
			string responseForHelpingSomeoneText = "<color=cyan>[You work with De Soto addressing blood loss from the most critical wounds. The work isn't neat, isn't pretty, but it will buy the paramedics time to properly stabilise him.]</color>";
			List<DialogueLink> responseDialogueLinkList= new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
			dialogueNodeList.Add (new DialogueNode (currentDialogueNodeInt, responseForHelpingSomeoneText, false, responseDialogueLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[deSotoPosition].characterName, gameDataScript.currentLevelAllyList[deSotoPosition].characterName, factionIDIn: 0));
			currentDialogueNodeInt++;
		}
		else {
			// Without De Soto, the same beat is given to the protagonist. A node with id 1
			// therefore exists on both branches, and only Edgar's presence changes the length of
			// the chain.
			string responseForHelpingSomeoneText = "<color=cyan>[You work quickly to address blood loss from the most critical wounds. The work isn't neat, isn't pretty, but it will buy the paramedics time to properly stabilise him.]</color>\n\n";
			List<DialogueLink> responseDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
			dialogueNodeList.Add (new DialogueNode (currentDialogueNodeInt, responseForHelpingSomeoneText, false, responseDialogueLinkList, dialogueSpeakerPortraitName, dialogueSpeakerName, factionIDIn: 0));
			currentDialogueNodeInt++;
		}
		//	3) Edgar's reaction
		if (allyPosition2 != -1) 
		{
			// Optional node. With Edgar present the ambulance node gets id 3, and without him it
			// gets id 2. For example, with no Edgar the nodes are 0, 1 and 2, and node 1 links
			// straight to the ambulance node.
			string allyReaction2Text = "<color=cyan>[While you work, Edgar takes Bill's hand, and in his clumsy way, tries to comfort the seriously wounded man.]</color>";
			List<DialogueLink> allyReaction2DialogueLinkList= new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
			dialogueNodeList.Add (new DialogueNode (currentDialogueNodeInt, allyReaction2Text, false, allyReaction2DialogueLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[allyPosition2].characterName, gameDataScript.currentLevelAllyList[allyPosition2].characterName, factionIDIn: 0));
			currentDialogueNodeInt++;
		}


		//	4) Located by Ambulence
		string narratorTwoText = "<color=cyan>[You continue working until the ambulance crew arrives. Brief them on the wounds and treatment, as they hustle Bill on a stretcher and into the back of the ambulance.]</color>\n\n";
		// No outgoing links, so this node is the last one in the chain.
		List<DialogueLink> narratorTwoDialogueLinkList = new List<DialogueLink> () {};
		// Unlike the earlier nodes, this one passes no factionIDIn, so the constructor's default
		// value is used.
		dialogueNodeList.Add (new DialogueNode (currentDialogueNodeInt, narratorTwoText, false, narratorTwoDialogueLinkList, dialogueSpeakerPortraitName, dialogueSpeakerName));
		currentDialogueNodeInt++;



		//	5) Wrap up missionDialogue output
		MissionDialogue missionDialogue = new MissionDialogue (dialogueNodeList, true, false, true, true);
		return missionDialogue;
	}

	/// <summary>
	/// Builds twelve nodes, ids 0 to 11, in one straight chain with no branches. The nodes switch
	/// between the protagonist and Mila Kelly, and every one of the senator's lines passes
	/// factionIDIn 3.
	/// </summary>
	public MissionDialogue GetBlackmailPostMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn)
	{
		List<DialogueNode> dialogueNodeList = new List<DialogueNode> ();

		string dialogueSpeakerPortraitName = "CharacterPortraits/ProtagonistPortrait";
		string dialogueSpeakerName = gameDataScript.allAlliesContainerList [0].characterName;

		// Mila Kelly's portrait path and name are fixed strings, not read from game data, so she
		// needs no entry in any ally or criminal list.
		string dialogueSpeakerTwoPortraitName = "CharacterPortraits/Mila Kelly";
		string dialogueSpeakerTwoName = "Mila Kelly";

		Vector3 cameraPosition = new Vector3 (31.82f, 9f, -17.94f);
		Vector3 cameraEuler = new Vector3 (45f, 270f, 0f);

		int currentDialogueNodeInt = 0;

		//	1) The Narrator
		string narratorText = "Senator? Are you alright?";
		// The first node is spoken by the protagonist, not a narrator, despite the step label
		// above it.
		List<DialogueLink> narratorDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		DialogueNode narratorDialogueNode = new DialogueNode (currentDialogueNodeInt, narratorText, false, narratorDialogueLinkList, dialogueSpeakerPortraitName, dialogueSpeakerName);
		dialogueNodeList.Add (narratorDialogueNode);
		currentDialogueNodeInt++;
		//	2) my response to the sitation
		string responseForHelpingSomeoneText = "Damn it. Had a good idea this was a problem money wouldn't solve - that they'd want more, and more.";
		List<DialogueLink> responseDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		dialogueNodeList.Add (new DialogueNode (currentDialogueNodeInt, responseForHelpingSomeoneText, false, responseDialogueLinkList, dialogueSpeakerTwoPortraitName, dialogueSpeakerTwoName, factionIDIn: 3));
		currentDialogueNodeInt++;
		//	3) my reaction
		string reactionTwoText = "Getting into a shoot-out with the mob. What were you thinking?";
		List<DialogueLink> reactionTwoDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		DialogueNode reactionTwoDialogueNode = new DialogueNode (currentDialogueNodeInt, reactionTwoText, false, reactionTwoDialogueLinkList, dialogueSpeakerPortraitName, dialogueSpeakerName);
		dialogueNodeList.Add (reactionTwoDialogueNode);
		currentDialogueNodeInt++;
		//	4)
		string responseTwoText = "It was a choice between a slow death: becoming another crooked lap dog for the mob, or a fast one.";
		List<DialogueLink> responseTwoDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		dialogueNodeList.Add (new DialogueNode (currentDialogueNodeInt, responseTwoText, false, responseTwoDialogueLinkList, dialogueSpeakerTwoPortraitName, dialogueSpeakerTwoName, factionIDIn: 3));
		currentDialogueNodeInt++;
		//	5)
		string responseThreeText = "<color=cyan>[She offers you a bitter smile.]</color>\n\nBut mostly, their bag man really pissed me off.";
		List<DialogueLink> responseThreeDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		dialogueNodeList.Add (new DialogueNode (currentDialogueNodeInt, responseThreeText, false, responseThreeDialogueLinkList, dialogueSpeakerTwoPortraitName, dialogueSpeakerTwoName, factionIDIn: 3));
		currentDialogueNodeInt++;
		//	6) 
		string responseFourText = "We need to get you out of here. What's your next move?";
		List<DialogueLink> responseFourDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		DialogueNode responseFourDialogueNode = new DialogueNode (currentDialogueNodeInt, responseFourText, false, responseFourDialogueLinkList, dialogueSpeakerPortraitName, dialogueSpeakerName);
		dialogueNodeList.Add (responseFourDialogueNode);
		currentDialogueNodeInt++;

		//	7)
		List<DialogueEffect> dialogueEffectList = new List<DialogueEffect> ();
		// The effect is built from the constant SpecialModeButtonScript.SpecialMode.HeroMission1
		// and the value 3. It is attached to node 6 alone, through assignedDialogueEffectListIn.
		// Moving the list to another node changes which line carries the effect.
		DialogueEffect senatorFlag = new DialogueEffect (SpecialModeButtonScript.SpecialMode.HeroMission1, 3);
		dialogueEffectList.Add(senatorFlag);

		string responseFiveText = "Depending on what value they place on having me under their control, they'll either try the blackmail angle again, or send a hit squad after me. Either way, I'll go into protective custody, and go to press with the blackmail story to draw a bullseye on the mob and to generate public sympathy. I'll do what I can to shine a positive light on your intervention, of course.";
		List<DialogueLink> responseFiveDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		dialogueNodeList.Add (new DialogueNode (currentDialogueNodeInt, responseFiveText, false, responseFiveDialogueLinkList, dialogueSpeakerTwoPortraitName, dialogueSpeakerTwoName, factionIDIn: 3, assignedDialogueEffectListIn: dialogueEffectList));
		currentDialogueNodeInt++;
		//	8) 
		string responseSixText = "When the photos surface, I may be able to weather it. In reality, they will likely undermine my credibility to the extent that I'll be finished, politically at least.";
		List<DialogueLink> responseSixDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		dialogueNodeList.Add (new DialogueNode (currentDialogueNodeInt, responseSixText, false, responseSixDialogueLinkList, dialogueSpeakerTwoPortraitName, dialogueSpeakerTwoName, factionIDIn: 3));
		currentDialogueNodeInt++;
		//	9) my reaction
		string reactionSevenText = "It'll be a loss for the city.";
		List<DialogueLink> reactionSevenDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		DialogueNode reactionSevenDialogueNode = new DialogueNode (currentDialogueNodeInt, reactionSevenText, false, reactionSevenDialogueLinkList, dialogueSpeakerPortraitName, dialogueSpeakerName);
		dialogueNodeList.Add (reactionSevenDialogueNode);
		currentDialogueNodeInt++;
		//	10) 
		string responseSevenText = "I'm not done. The fight will simply take a different form. I'll pursue any newspapers which publish the photos with legal cases. I can use the proceeds to hire private investigators to gather evidence on corrupt city officials. There are a lot of rats in city hall.";
		List<DialogueLink> responseSevenDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		dialogueNodeList.Add (new DialogueNode (currentDialogueNodeInt, responseSevenText, false, responseSevenDialogueLinkList, dialogueSpeakerTwoPortraitName, dialogueSpeakerTwoName, factionIDIn: 3));
		currentDialogueNodeInt++;
		//	11) my reaction
		string reactionEightText = "You've thought this through, well.... except for the whole taking-pot-shots-at-mobsters part.";
		List<DialogueLink> reactionEightDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		DialogueNode reactionEightDialogueNode = new DialogueNode (currentDialogueNodeInt, reactionEightText, false, reactionEightDialogueLinkList, dialogueSpeakerPortraitName, dialogueSpeakerName);
		dialogueNodeList.Add (reactionEightDialogueNode);
		currentDialogueNodeInt++;
		//	12)
		string responseEightText = "It's all I've been thinking about recently. It's not the outcome I'd have picked, but at least it's over now. Thanks for the help.";
		// The empty link list on node 11 makes it the final node of the dialogue.
		List<DialogueLink> responseEightDialogueLinkList = new List<DialogueLink> () { };
		dialogueNodeList.Add (new DialogueNode (currentDialogueNodeInt, responseEightText, false, responseEightDialogueLinkList, dialogueSpeakerTwoPortraitName, dialogueSpeakerTwoName, factionIDIn: 3));
		currentDialogueNodeInt++;

		//	13) Wrap up missionDialogue output
		MissionDialogue missionDialogue = new MissionDialogue (dialogueNodeList, true, false, true, true);
		return missionDialogue;
	}
		
	/// <summary>
	/// Builds two nodes, ids 0 and 1, both under the protagonist's portrait and name. Node 0 links
	/// to node 1, and node 1 has no links.
	/// </summary>
	public MissionDialogue GetBlackmailFailPostMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn)
	{
		//unavoidable fail mission

		List<DialogueNode> dialogueNodeList = new List<DialogueNode> ();

		string dialogueSpeakerPortraitName = "CharacterPortraits/ProtagonistPortrait";
		string dialogueSpeakerName = gameDataScript.allAlliesContainerList [0].characterName;

		string dialogueSpeakerTwoPortraitName = "CharacterPortraits/Mila Kelly";
		string dialogueSpeakerTwoName = "Mila Kelly";

		Vector3 cameraPosition = new Vector3 (31.82f, 9f, -17.94f);
		Vector3 cameraEuler = new Vector3 (45f, 270f, 0f);

		int currentDialogueNodeInt = 0;

		//	1) The Narrator
		string narratorText = "<color=cyan>[The last mobster is down. So is Mila Kelly. Her attack was ill advised, but she remained true to her ideals to the last. It's more than most can claim. While they failed to bring her under their control, Mila's death will severely undermine the anti-corruption campaign, which plays to the mob's advantage.]</color>";
		// Node 0 is narration only, shown under the protagonist speaker like the narrator nodes in
		// the other methods.
		List<DialogueLink> narratorDialogueLinkList = new List<DialogueLink> () { new DialogueLink(currentDialogueNodeInt + 1) };
		DialogueNode narratorDialogueNode = new DialogueNode (currentDialogueNodeInt, narratorText, false, narratorDialogueLinkList, dialogueSpeakerPortraitName, dialogueSpeakerName);
		dialogueNodeList.Add (narratorDialogueNode);
		currentDialogueNodeInt++;
		//	2) my response to the sitation
		string responseText = "<color=cyan>[Your first instinct is to retrieve and destroy the photos. However, their removal may create ambiguity around her motivations for meeting the mobsters, and risk tarnishing her reputation and the ideals she was willing to die for. It's a tough call, but you leave the photos to be discovered, and trust the situation will be dealt with delicately by the RCPD.]</color>";
		List<DialogueLink> responseDialogueLinkList = new List<DialogueLink> () {};
		DialogueNode responseDialogueNode = new DialogueNode (currentDialogueNodeInt, responseText, false, responseDialogueLinkList, dialogueSpeakerPortraitName, dialogueSpeakerName);
		dialogueNodeList.Add (responseDialogueNode);
		currentDialogueNodeInt++;


		//	3) Wrap up missionDialogue output
		MissionDialogue missionDialogue = new MissionDialogue (dialogueNodeList, true, false, true, true);
		return missionDialogue;
	}

	/// <summary>
	/// Builds a single node, id 0, whose link list is empty, so the dialogue both begins and ends
	/// on it.
	/// </summary>
	public MissionDialogue GetInsuranceClaimFailPostMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn)
	{
		//unavoidable fail mission

		List<DialogueNode> dialogueNodeList = new List<DialogueNode> ();

		string dialogueSpeakerPortraitName = "CharacterPortraits/ProtagonistPortrait";
		string dialogueSpeakerName = gameDataScript.allAlliesContainerList [0].characterName;

		Vector3 cameraPosition = new Vector3 (31.82f, 9f, -17.94f);
		Vector3 cameraEuler = new Vector3 (45f, 270f, 0f);

		int currentDialogueNodeInt = 0;

		//	1) The Narrator
		string narratorText = "<color=cyan>[You couldn't save Danny from the mob hit squad. It wasn't an easy death. Burke's corpse is badly beaten and riddled with bullet wounds. Poor guy. You try to tell yourself that you can't win 'em all, but it doesn't work. Someone's going to pay for this.]</color>";
		List<DialogueLink> narratorDialogueLinkList = new List<DialogueLink> ();
		DialogueNode narratorDialogueNode = new DialogueNode (currentDialogueNodeInt, narratorText, false, narratorDialogueLinkList, dialogueSpeakerPortraitName, dialogueSpeakerName);
		dialogueNodeList.Add (narratorDialogueNode);
		currentDialogueNodeInt++;


		//	2) Wrap up missionDialogue output
		MissionDialogue missionDialogue = new MissionDialogue (dialogueNodeList, true, false, true, true);
		return missionDialogue;
	}




	//dialogue common classes
	public int GetMainCharacterLevel()
	{
		//the player is the first thing in the allys list
		int playerLevel = gameDataScript.allAlliesContainerList [0].characterLevel;
		// Reading index 0 without a check means an empty allAlliesContainerList throws here, and
		// every skill check that calls this method throws with it.
		return playerLevel;
	}


	/// <summary>
	/// Maps a skill number to a target value. Only 1, 3, 5 and 7 have branches; any other number
	/// falls through and returns 0. checkDifficultyIn is used as an array index, so it must lie
	/// within the bounds of that skill's points-per-level array. It defaults to Medium, which is 1.
	/// </summary>
	public int GetDialogueSkillCheckValue (int skillNumberIn, int checkDifficultyIn = (int)SkillCheckDifficulty.Medium)
	{
		//pass in the specilisation number and the dialogue check difficulty enum number. this will calculate the required check value for this level of the player

		int checkValue = 0;
		// The player's level is the only changing input, so each target rises linearly as the
		// player levels up.
		int playerLevel = GetMainCharacterLevel ();

		//bypass
		if (skillNumberIn == 3) 
		{
			// Target = start value + points per level at this difficulty × player level. The int
			// cast truncates toward zero. For example, a start of 20 with 4.5 points per level at
			// level 7 gives 20 + 31.5 = 51.5, returned as 51. The same formula repeats in each
			// branch below.
			checkValue = (int)(bypassStartValue + (bypassCheckSkillPointsPerLevelByDifficulty [checkDifficultyIn] * playerLevel));
			Debug.Log("MissionDialogueDatabase.GetDialogueSkillCheckValue. Bypass: " + checkValue);
		}
		//presence
		else if (skillNumberIn == 7) 
		{
			checkValue = (int)(presenceStartValue + (presenceCheckSkillPointsPerLevelByDifficulty [checkDifficultyIn] * playerLevel));
			Debug.Log("MissionDialogueDatabase.GetDialogueSkillCheckValue. Presence: " + checkValue);
		}
		//medicine
		else if (skillNumberIn == 5) 
		{
			checkValue = (int)(medicineStartValue + (medicineCheckSkillPointsPerLevelByDifficulty [checkDifficultyIn] * playerLevel));
			Debug.Log("MissionDialogueDatabase.GetDialogueSkillCheckValue. Medicine: " + checkValue);
		}
		//firearms
		else if (skillNumberIn == 1) 
		{
			checkValue = (int)(firearmsStartValue + (firearmsCheckSkillPointsPerLevelByDifficulty [checkDifficultyIn] * playerLevel));
			Debug.Log("MissionDialogueDatabase.GetDialogueSkillCheckValue. Firearms: " + checkValue);
		}



		// Caps every target at 140, so at high levels each difficulty can meet the same ceiling.
		if (checkValue > 140) 
		{
			checkValue = 140;
		}

		return checkValue;
	}


	//reputation checks
	public float GetPlayerReputation()
	{
		// Reputation comes from the player's entry at index 0, like the player's level.
		float playerReputation = gameDataScript.allAlliesContainerList [0].reputation;
		return playerReputation;
	}



	/// <summary>
	/// Linear search of currentLevelAllyList by contractorID that returns true at the first match.
	/// An empty team returns false without entering the loop.
	/// </summary>
	public bool CheckIfVigilanteWithPassedIDIsInCurrentLevelTeam (int vigilanteID)
	{
		Debug.Log ("MissionDialogueDatabase.CheckIfVigilanteWithPassedIDIsInCurrentLevelTeam. Searching for Vigilante ID: " + vigilanteID);

		for (int i = 0; i < gameDataScript.currentLevelAllyList.Count; i++) 
		{
			if (gameDataScript.currentLevelAllyList [i].contractorID == vigilanteID) 
			{
				Debug.Log ("MissionDialogueDatabase.CheckIfVigilanteWithPassedIDIsInCurrentLevelTeam. Found Vigilante ID: " + vigilanteID);
				return true;
			}
		}

		Debug.Log ("MissionDialogueDatabase.CheckIfVigilanteWithPassedIDIsInCurrentLevelTeam. COULD NOT FIND Vigilante ID: " + vigilanteID);
		return false;
	}

	/// <summary>
	/// Same search as the method above, but it returns the index of the first match, or -1 when the
	/// contractor is absent. Callers check for -1 before indexing currentLevelAllyList with the
	/// result.
	/// </summary>
	public int GetVigilanteWithPassedIDPositionInCurrentLevelTeam (int vigilanteID)
	{
		Debug.Log ("MissionDialogueDatabase.GetVigilanteWithPassedIDPositionInCurrentLevelTeam. Searching for Vigilante ID: " + vigilanteID);

		for (int i = 0; i < gameDataScript.currentLevelAllyList.Count; i++) 
		{
			if (gameDataScript.currentLevelAllyList [i].contractorID == vigilanteID) 
			{
				Debug.Log ("MissionDialogueDatabase.CheckIfVigilanteWithPassedIDIsInCurrentLevelTeam. Found Vigilante ID: " + vigilanteID);
				return i;
			}
		}

		Debug.Log ("MissionDialogueDatabase.GetVigilanteWithPassedIDPositionInCurrentLevelTeam. COULD NOT FIND Vigilante ID: " + vigilanteID);
		return -1;
	}

	/// <summary>
	/// True only when the team holds exactly one member. An empty list returns false.
	/// </summary>
	public bool CheckIfPlayerIsAlone()
	{
		if (gameDataScript.currentLevelAllyList.Count == 1) 
		{
			return true;
		}

		return false;
	}
	/// <summary>
	/// Returns ids 0 to n-1 in order. For example, 3 gives [0, 1, 2]. Zero or a negative count
	/// gives an empty list.
	/// </summary>
	public List<int> GetCriminalSpeakerIds (int numberOfSpeakersIn)
	{
		List<int> speakerIDList = new List<int> ();

		for (int i = 0; i < numberOfSpeakersIn; i++) 
		{
			speakerIDList.Add (i);
		}

		return speakerIDList;
	}

	/// <summary>
	/// Returns one enemy index per required role, in role order, with role i described by
	/// reqSpecialisationListIn[i] and reqGenderListIn[i]. Both lists must be at least as long as
	/// the specialisation list. For example, with roles (spec 2, any gender) and (spec 5, gender
	/// 1), and enemies 0 (spec 2, gender 0), 1 (spec 5, gender 0) and 2 (spec 5, gender 1), role 0
	/// takes enemy 0. Role 1 skips enemy 0 as already taken, rejects enemy 1 on gender, and takes
	/// enemy 2, giving [0, 2].
	/// </summary>
	public List<int> GetSpeakerPositions (int gangNoIn, List<CharacterContainer> enemyCharacterListIn, List<int>  reqSpecialisationListIn, List<int> reqGenderListIn, CityMapTileScript cmtsIn, bool nerfCharactersIn = false)
	{
		//get the characters in the enemy list to mold to the speakers requirements of gender and specialisation. if the characters are not in the enemy list then get out of bounds characters from the passed in gang

		Debug.Log ("MissionDialogueDatabase.GetSpeakerPosition. Method called. Number of speakers: " + reqSpecialisationListIn.Count);

		List<int> returnedSpeakerPositionList = new List<int> ();
		int speakerCounter = 0;


		for (int i = 0; i < reqSpecialisationListIn.Count; i++) 
		{
			// Fills one -1 per role first, so the list can be indexed by role and -1 marks a role
			// with no speaker yet.
			returnedSpeakerPositionList.Add (-1);
		}

		for (int i = 0; i < reqSpecialisationListIn.Count; i++) 
		{
			int currentReqGender = reqGenderListIn [i];
			int currentReqSpec = reqSpecialisationListIn [i];

			for (int j = 0; j < enemyCharacterListIn.Count; j++) 
			{
				// Skips enemies already assigned to an earlier role, so one enemy never fills two
				// roles.
				if (returnedSpeakerPositionList.Contains (j))
					continue;
				//-1 is any gender
				if (currentReqGender == -1) 
				{
					// A required gender of -1 matches on specialisation alone, and the first
					// unused enemy with that specialisation wins.
					if (enemyCharacterListIn [j].specialisation == currentReqSpec) 
					{
						returnedSpeakerPositionList [i] = j;
						speakerCounter++;

						break;
					}
				} 
				else 
				{
					// With a required gender, both specialisation and gender must match. A
					// required value other than -1, 0 or 1 can never match and leaves the role at
					// -1.
					if (enemyCharacterListIn [j].specialisation == currentReqSpec) 
					{
						//male
						if (reqGenderListIn [i] == 0 && enemyCharacterListIn [j].gender == 0) 
						{
							returnedSpeakerPositionList [i] = j;
							speakerCounter++;

							break;
						} 
						//female
						else if (reqGenderListIn [i] == 1 && enemyCharacterListIn [j].gender == 1) 
						{
							returnedSpeakerPositionList [i] = j;
							speakerCounter++;
							break;
						}
					}
				}
			}
		}

		Debug.Log ("MissionDialogueDatabase.GetSpeakerPositions. Number of speakers required: " + reqSpecialisationListIn.Count + " number of speakers found: " + speakerCounter + " position of speaker: " + returnedSpeakerPositionList [0]);
		//if none are found go for a random speaker
		if (speakerCounter < reqSpecialisationListIn.Count) 
		{

			// Runs only when at least one role is still -1. The fallback overwrites entries of
			// enemyCharacterListIn in place, so the caller's enemy list changes as well.
			returnedSpeakerPositionList = ReplaceAnyCharactersNotInEnemyList (returnedSpeakerPositionList, enemyCharacterListIn, reqSpecialisationListIn, reqGenderListIn, cmtsIn);
		}

		return returnedSpeakerPositionList;
	}

	/// <summary>
	/// For each role still at -1, picks an enemy index at random, retries until that index is not
	/// held by another speaker, and regenerates the enemy at that index to fit the role. Roles
	/// already filled are left untouched. The same position list is returned after it is modified.
	/// </summary>
	public List<int> ReplaceAnyCharactersNotInEnemyList (List<int> currentSpeakerPositionsIn, List<CharacterContainer> enemyCharacterListIn, List<int> reqSpecListIn, List<int> reqGenderListIn, CityMapTileScript cmtsIn)
	{
		Debug.Log ("MissionDialogueDatabase.ReplaceAnyCharactersNotInEnemyList. Method called.");

		for (int i = 0; i < currentSpeakerPositionsIn.Count; i++) 
		{
			//if there is no speaker for that requirement
			if (currentSpeakerPositionsIn [i] == -1) 
			{
				bool randomEnemyCharacterPositionFound = false;
				int randomEnemyCharacterPosition = -1;

				//find a random enemy character that is currently not in use as a speaker, ie in the returned speaker position list
				while (!randomEnemyCharacterPositionFound) 
				{
					// Random.Range with int bounds excludes the upper bound, so the candidate
					// index lies in 0 to Count-1.
					randomEnemyCharacterPosition = Random.Range (0, enemyCharacterListIn.Count);

					// Despite its name, this flag stays true only when the candidate matches no
					// filled speaker position. A match sets it to false, and the loop then draws
					// again.
					bool characterAlreadyExists = true;

					//if the the random enemy character position porsed out a position that is in the list, then find a new one
					for (int j = 0; j < currentSpeakerPositionsIn.Count; j++) 
					{

						// Entries of -1 are skipped, so open roles never block a candidate.
						if (currentSpeakerPositionsIn [j] != -1 && randomEnemyCharacterPosition == currentSpeakerPositionsIn [j]) 
						{
							characterAlreadyExists = false;
						}
					}

					//if we get through all of the list positions below a nosiv then we use this character
					if (characterAlreadyExists) 
					{
						randomEnemyCharacterPositionFound = true;
					}
				}



				//when we have a random enemy position then modify their gender and spec to match the speaker
				if (randomEnemyCharacterPositionFound) 
				{
					Debug.Log ("MissionDialogueDatabase.ReplaceAnyCharactersNotInEnemyList. Replacing character at pos: " + randomEnemyCharacterPosition + " to fill role for speaker: " + i + " which is spec: " + reqSpecListIn [i] + " gender: " + reqGenderListIn [i]);
					// The leadership level is read from the chosen enemy's gang, at the index of
					// the role's required specialisation.
					int assignedGangLeadershipLevel = gameDataScript.gangDataScript.gangSpecialisationLeadershipLevels [enemyCharacterListIn [randomEnemyCharacterPosition].gangNo] [reqSpecListIn [i]];
					randomEnemyCharacterPositionFound = true;

					// Regenerates the chosen enemy with the role's specialisation and gender. It
					// keeps the enemy's gang, criminalID, character level and nerf flag, and takes
					// the danger level from the passed tile. The new container replaces the old
					// one in the caller's list.
					enemyCharacterListIn [randomEnemyCharacterPosition] = gameDataScript.gangDataScript.GenerateGangMember (enemyCharacterListIn [randomEnemyCharacterPosition].gangNo, enemyCharacterListIn [randomEnemyCharacterPosition].criminalID, cmtsIn, null, null, cmtsIn.tileDangerLevel, enemyCharacterListIn [randomEnemyCharacterPosition].characterLevel, reqSpecListIn [i], assignedGangLeadershipLevel, reqGenderListIn [i], false, enemyCharacterListIn [randomEnemyCharacterPosition].nerfThisCharacter);

					//update speakers pos
					currentSpeakerPositionsIn [i] = randomEnemyCharacterPosition;
				} 

			}
		}


		return currentSpeakerPositionsIn;

	}


	/// <summary>
	/// Swaps each speaker into the slot matching its role index and sets requiredStartTile on it.
	/// For example, speakers [2, 0] with list [A, B, C] become [C, B, A] at i = 0, and speaker 1,
	/// which was displaced from slot 0, is moved to slot 2. At i = 1, slots 1 and 2 swap, giving
	/// [C, A, B] and speakers [0, 1]. The list passed in is reordered in place.
	/// </summary>
	public List<int> MoveSpeakersToStartOfCriminalContainerList (List<int> speakerPositionsIn, List<CharacterContainer> criminalCharacterContainerListIn)
	{
		Debug.Log ("MissionDialogueDatabase.MoveSpeakersToStartOfCriminalContainerList. Number of speakers: " + speakerPositionsIn.Count);

		for (int i = 0; i < speakerPositionsIn.Count; i++) 
		{
			Debug.Log ("MissionDialogueDatabase.MoveSpeakersToStartOfCriminalContainerList. Position of speaker: " + i + ": " + speakerPositionsIn [i]);

			// Swap only when the speaker is not already in its slot. Otherwise the else branch
			// just sets its start tile.
			if (speakerPositionsIn [i] != i) 
			{
				//store the old location of the speaker so we can update the speakers position later
				int oldPositionOfSpeaker = speakerPositionsIn [i];

				//copy the current character at position i. we will use this to replace the character who will be moved into position i
				CharacterContainer oldReplacedCharacterContainer = criminalCharacterContainerListIn [i];

				Debug.Log("MissionDialogueDatabase.MoveSpeakersToStartOfCriminalContainerList. Copied character at pos: " + i + " this character will be replaced by speaker");

				//now move the speaker into position i
				criminalCharacterContainerListIn [i] = criminalCharacterContainerListIn [speakerPositionsIn[i]];

				// The start tile is set on the speaker after it moves, so each speaker's tile
				// equals its final index.
				criminalCharacterContainerListIn [i].requiredStartTile = i;

				//now place the character that was in that position into the old position of the speaker who is now occupying position i
				criminalCharacterContainerListIn [speakerPositionsIn[i]] = oldReplacedCharacterContainer;

				//update the speakerpositions list with the new position of the speaker (which is where the replaced character was)
				speakerPositionsIn [i] = i;


				//if another speaker (or several in rare cases) need to be displaced from positions in front of them as a result of replacing the character at i with the speaker, then need to update these speakers positions
				for (int j = i + 1; j < speakerPositionsIn.Count; j++) 
				{
					//if another speaker was in position i we need to update that speakers position in the list
					if (speakerPositionsIn [j] == i) 
					{
						Debug.Log ("MissionDialogueDatabase.MoveSpeakersToStartOfCriminalContainerList. Character at speaker pos: " + j + " has been displaced. Updating speaker position");

						// The displaced speaker went to the slot the current speaker left, so its
						// recorded position is updated to match.
						speakerPositionsIn [j] = oldPositionOfSpeaker;
					} 
				}
			} 
			else 
			{
				Debug.Log ("MissionDialogueDatabase.MoveSpeakersToStartOfCriminalContainerList. Speaker already in correct position: " + i);
				// Setting the tile here as well gives every speaker a requiredStartTile, whether
				// or not it moved.
				criminalCharacterContainerListIn [i].requiredStartTile = i;
			}
		}

		// After the loop, entry i of the returned list equals i for every role.
		return speakerPositionsIn;
	}




	//dialogue effect type of the senator's flag (GetBlackmailPostMissionDialogue), numbered after Enums.DialogueEffectTypes; DialogueManager.ApplyNodeEffect has no branch for it
	public static class SpecialModeButtonScript
	{
		public static class SpecialMode
		{
			/// <summary>
			/// A const, so its value is compiled into the DialogueEffect constructed in
			/// GetBlackmailPostMissionDialogue.
			/// </summary>
			public const int HeroMission1 = 40;
		}
	}
}
