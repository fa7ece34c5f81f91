public partial class MissionDialogueDatabase : UnityEngine.MonoBehaviour
{
	//Mission-Specific Mission Dialogue
	public MissionDialogue GetSylvestraVenturiPostCombat(int gangNoIn, CityMapTileScript cmtsIn)
	{
		// Nodes are appended in display order. nodeID goes up by one after every append, so it
		// always equals dialogueNodes.Count. Each node built with nodeID therefore carries its own
		// list index, and a link to nodeID + 1 means "the next node added".
		System.Collections.Generic.List<DialogueNode> dialogueNodes = new System.Collections.Generic.List<DialogueNode>();

		// Protagonist lines pair this fixed portrait path with the name of the first entry in
		// allAlliesContainerList. That list needs at least one entry, or the next line throws.
		string defaultPortraitString = "CharacterPortraits/ProtagonistPortrait";
		string defaultCharString = gameDataScript.allAlliesContainerList[0].characterName;

		// Assigning the list copies the reference, not the contents. characterContainerList and
		// gameDataScript.currentLevelCriminalContainerList are the same List object, so anything
		// that reorders one is seen through the other.
		System.Collections.Generic.List<CharacterContainer> characterContainerList = gameDataScript.currentLevelCriminalContainerList;

		// Each lookup gives the contractor's index in currentLevelAllyList, or -1 when that
		// contractor is not on this level's team. The branch below tests dannyMendozaPosition
		// against -1 and then uses it directly as an ally index.
		int priyaDevvralPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
		int dannyMendozaPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
		int jimmyLeePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
		int joeBarleyPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
		int hopeMoseleyPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
		int sylvestraVenturiPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

		//Speaker Extras

		System.Collections.Generic.List<int> speakerCountCheckList = new System.Collections.Generic.List<int>() { 4, 1 };
		// The count list and the tag-type list are passed side by side, and both hold two entries
		// here. The pre-combat method below passes one entry in each.
		System.Collections.Generic.List<int> speakerTagTypeList = new System.Collections.Generic.List<int>() { 1, 0 };

		// The gang number comes from the first criminal container, not from gangNoIn, so the
		// level's criminal list must hold at least one entry when this runs.
		System.Collections.Generic.List<int> speakerPositions = GetSpeakerPositions(characterContainerList[0].gangNo, characterContainerList, speakerCountCheckList, speakerTagTypeList, cmtsIn, false);
		// The reordered position list replaces the one returned above. Every speaker lookup that
		// follows reads the reassigned list.
		speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, characterContainerList);

		// The first speaker position selects the criminal whose gender and name are read next.
		// Gender is used directly as an index into both Enums pronoun tables, so it must fall
		// within their bounds.
		int freindOnePosition = speakerPositions[0];
		int freindOneNumber = characterContainerList[speakerPositions[freindOnePosition]].criminalID; //needed to pass number into library, if applicable
		int freindOneGender = characterContainerList[freindOnePosition].gender;
		string freindOneName = characterContainerList[freindOnePosition].characterName;
		// This portrait path is fixed rather than built from the speaker's name. Ally portraits
		// are built as "CharacterPortraits/" plus characterName.
		string freindOneSpriteString = "CharacterPortraits/MafiaPortraits/MafiaLieutenant1";
		string freindOnePronoun = Enums.personalPronounsUpper[freindOneGender];
		string freindOnePronounTwo = Enums.possessivePronounsLower[freindOneGender];

		string friendTwoName = "Joe Crick";
		string friendTwoSprite = "CharacterPortraits/Joe Crick";
		UnityEngine.Vector3 friendTwoSize = new UnityEngine.Vector3(17.0f, 6.0f, -29.8f);
		UnityEngine.Vector3 friendTwoRotation = new UnityEngine.Vector3(45, 0, 0);

		// This logs speakerCountCheckList.Count, which is the number of requirement entries (2
		// here), not the sum of their values (4 + 1 = 5).
		UnityEngine.Debug.Log("MissionDialogueDatabase.SylvestraPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + speakerCountCheckList.Count);

		int nodeID = 0;
		// The exchange is added only when the contractor was found. If it is absent, nodeID is
		// still 0 here, so the combat-result node becomes entry 0 and the three nodes after it
		// take IDs 1, 2 and 3.
		if (dannyMendozaPosition != -1) //If you're on mission as the match-up you're planned for
		{
			//1st
			string nodeDescriptionGG = "She knows you're working with us. How big a problem is that?";
			// Every node in this exchange has one link to nodeID + 1, so the conversation runs in
			// a straight line. The last node of whichever branch ran points at the slot the
			// combat-result node fills.
			System.Collections.Generic.List<DialogueLink> dialogueLinksGG = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksGG.Add(new DialogueLink(nodeID + 1));

			// Protagonist nodes pass 0, -1, -1 as their trailing arguments. Ally nodes here pass
			// the same values but a different portrait and name.
			DialogueNode nodeGG = new DialogueNode(nodeID, nodeDescriptionGG, false, dialogueLinksGG, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeGG);
			nodeID++;

			//2nd
			string nodeDescriptionHH = "You going to clip her if it is?";
			System.Collections.Generic.List<DialogueLink> dialogueLinksHH = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksHH.Add(new DialogueLink(nodeID + 1));

			// The portrait path is "CharacterPortraits/" followed by the ally's characterName, so
			// a portrait resource must exist under exactly that name. Inside this branch the
			// position is never -1, so indexing currentLevelAllyList is in range.
			dialogueNodes.Add(new DialogueNode(nodeID, nodeDescriptionHH, false, dialogueLinksHH, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, 0, -1, -1));
			nodeID++;

			//3rd
			string nodeDescriptionII = "If I have to.";
			System.Collections.Generic.List<DialogueLink> dialogueLinksII = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksII.Add(new DialogueLink(nodeID + 1));

			DialogueNode nodeII = new DialogueNode(nodeID, nodeDescriptionII, false, dialogueLinksII, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeII);
			nodeID++;

			//4th
			System.Collections.Generic.List<DialogueEffect> dialogueEffects0 = new System.Collections.Generic.List<DialogueEffect>();
			// The effect list goes through the overload that takes a List<DialogueEffect> before
			// its final argument. An effect with identical constructor values is attached again to
			// the eleventh node.
			DialogueEffect dialogueEffect0 = new DialogueEffect(false, true, 14, 2, 1);
			dialogueEffects0.Add(dialogueEffect0);

			string nodeDescriptionJJ = "I was joking. Don't think it will be a problem. I was following up on a lead, ran into Venturi. She opened fire, damaging my mobile phone.";
			System.Collections.Generic.List<DialogueLink> dialogueLinksJJ = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksJJ.Add(new DialogueLink(nodeID + 1));

			// This node is the only one in the unconditional part of the exchange that carries
			// effects. The nodes before and after it use the overload without an effect list.
			dialogueNodes.Add(new DialogueNode(nodeID, nodeDescriptionJJ, false, dialogueLinksJJ, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, 0, -1, dialogueEffects0, -1));
			nodeID++;

			//5th
			string nodeDescriptionKK = "<color=cyan>[She picks up a handgun, pulls her jacket away from her body, fires a round into the phone in her pocket.]</color>\n\nThen you showed up. I wouldn't be the first cop you've helped out of a jam and she's hardly a credible witness.";
			System.Collections.Generic.List<DialogueLink> dialogueLinksKK = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksKK.Add(new DialogueLink(nodeID + 1));

			dialogueNodes.Add(new DialogueNode(nodeID, nodeDescriptionKK, false, dialogueLinksKK, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, 0, -1, -1));
			nodeID++;

			//6th
			string nodeDescriptionLL = "And the thing with your father. How much of a problem is that?";
			System.Collections.Generic.List<DialogueLink> dialogueLinksLL = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksLL.Add(new DialogueLink(nodeID + 1));

			DialogueNode nodeLL = new DialogueNode(nodeID, nodeDescriptionLL, false, dialogueLinksLL, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeLL);
			nodeID++;

			//7th
			string nodeDescriptionMM = "Gut feeling: the story wasn't spun on the spot. I was sick as a child. I've surely asked about the illness, and the fact I don't remember the answer suggests a vague one was given.";
			System.Collections.Generic.List<DialogueLink> dialogueLinksMM = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksMM.Add(new DialogueLink(nodeID + 1));

			dialogueNodes.Add(new DialogueNode(nodeID, nodeDescriptionMM, false, dialogueLinksMM, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, 0, -1, -1));
			nodeID++;

			//8th
			string nodeDescriptionNN = "Galligan's younger than Dad, but they knew each other. He helped me a lot on my early days on the force, and I've worked with him over the years. We never talked about Dad, but I've always had the feeling he's wanted to. ";
			System.Collections.Generic.List<DialogueLink> dialogueLinksNN = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksNN.Add(new DialogueLink(nodeID + 1));

			dialogueNodes.Add(new DialogueNode(nodeID, nodeDescriptionNN, false, dialogueLinksNN, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, 0, -1, -1));
			nodeID++;

			//9th
			string nodeDescriptionOO = "I need to talk to my mother and Mike Galligan. Either way, it'll be better when I know for sure. ";
			System.Collections.Generic.List<DialogueLink> dialogueLinksOO = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksOO.Add(new DialogueLink(nodeID + 1));

			dialogueNodes.Add(new DialogueNode(nodeID, nodeDescriptionOO, false, dialogueLinksOO, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, 0, -1, -1));
			nodeID++;

			// The reputation test is strict. At exactly 10.0 the two extra nodes are skipped, and
			// the combat-result node lands at index 9 after the nine exchange nodes (0–8). Above
			// 10.0 they take IDs 9 and 10, and it lands at index 11.
			if (GetPlayerReputation() > 10.0f)
			{
				//10th
				string nodeDescriptionPP = "Come talk to me after. It'll help. Promise.";
				System.Collections.Generic.List<DialogueLink> dialogueLinksPP = new System.Collections.Generic.List<DialogueLink>();
				dialogueLinksPP.Add(new DialogueLink(nodeID + 1));

				// This node links to nodeID + 1, the ID the reply node is about to receive.
				DialogueNode nodePP = new DialogueNode(nodeID, nodeDescriptionPP, false, dialogueLinksPP, defaultPortraitString, defaultCharString, 0, -1, -1);
				dialogueNodes.Add(nodePP);
				nodeID++;

				//11th
				System.Collections.Generic.List<DialogueEffect> dialogueEffects0PP = new System.Collections.Generic.List<DialogueEffect>();
				DialogueEffect dialogueEffect0PP = new DialogueEffect(false, true, 14, 2, 1);
				dialogueEffects0PP.Add(dialogueEffect0PP);

				string nodeDescriptionQQ = "I... yeah, I'll do that.... Thanks.";
				System.Collections.Generic.List<DialogueLink> dialogueLinksQQ = new System.Collections.Generic.List<DialogueLink>();
				dialogueLinksQQ.Add(new DialogueLink(nodeID + 1));

				// The reply's link to nodeID + 1 points at the combat-result node added after this
				// branch closes.
				dialogueNodes.Add(new DialogueNode(nodeID, nodeDescriptionQQ, false, dialogueLinksQQ, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, gameDataScript.currentLevelAllyList[dannyMendozaPosition].characterName, 0, -1, dialogueEffects0PP, -1));
				nodeID++;
			}
		}

		//12th
		DialogueNode nodeSS = new DialogueNode(true, 4, 0, 1); //succeed in combat
		dialogueNodes.Add(nodeSS);
		nodeID++;

		//13th
		System.Collections.Generic.List<DialogueEffect> dialogueEffects0SS = new System.Collections.Generic.List<DialogueEffect>();
		// This effect uses the two-integer constructor, unlike the five-argument form used earlier
		// in the method.
		DialogueEffect dialogueEffect0SS = new DialogueEffect(9, -3);
		dialogueEffects0SS.Add(dialogueEffect0SS);

		string nodeDescriptionTT = "<color=cyan>[The mafia lieutenant is down, but unfortunately, so is Joe Crick.]</color>";
		System.Collections.Generic.List<DialogueLink> dialogueLinksTT = new System.Collections.Generic.List<DialogueLink>();

		// This node has an empty link list, so no link in this list leads from it to the next
		// node. IDs run on from here: with the ally present and reputation above 10, this node is
		// 12, the next 13 and the last 14; with the ally absent they are 1, 2 and 3.
		DialogueNode nodeTT = new DialogueNode(nodeID, nodeDescriptionTT, false, dialogueLinksTT, defaultPortraitString, defaultCharString, 0, -1, dialogueEffects0SS, -1);
		dialogueNodes.Add(nodeTT);
		nodeID++;

		//14th
		string nodeDescriptionUU = "I'll patch this up with them. Tomorrow, I'll talk to...";
		System.Collections.Generic.List<DialogueLink> dialogueLinksUU = new System.Collections.Generic.List<DialogueLink>();
		// This node links to nodeID + 1, which is the ID the final node receives.
		dialogueLinksUU.Add(new DialogueLink(nodeID + 1));

		// This is the only node in the method spoken under the friendTwo name and sprite. Its last
		// constructor argument is 1, where the protagonist nodes pass -1.
		DialogueNode nodeUU = new DialogueNode(nodeID, nodeDescriptionUU, false, dialogueLinksUU, friendTwoSprite, friendTwoName, 0, -1, 1);
		dialogueNodes.Add(nodeUU);
		nodeID++;

		//15th
		string nodeDescriptionVV = "You aren't going to be happy until you end up in the foundation of a bridge, are you? You're young, you've got skills you can use in any city. It's a big world. Get out of town for a bit. ";
		System.Collections.Generic.List<DialogueLink> dialogueLinksVV = new System.Collections.Generic.List<DialogueLink>();

		// The final node has no outgoing links.
		DialogueNode nodeVV = new DialogueNode(nodeID, nodeDescriptionVV, false, dialogueLinksVV, defaultPortraitString, defaultCharString, 0, -1, -1);
		dialogueNodes.Add(nodeVV);
		nodeID++;

		// This overload receives no Vector3 values, so the friendTwoSize and friendTwoRotation
		// built above are not passed here. The pre-combat method below uses the overload that
		// takes them.
		MissionDialogue returnMissionDialogue = new MissionDialogue(dialogueNodes, true, false, true, true, -1, -1);
		return returnMissionDialogue;
	}

	/// <summary>
	/// Builds the pre-combat scene. Nine narration and speech nodes run in a line into a
	/// three-option choice: two options reach nodes with no onward links, and the third continues
	/// through two more lines into a choice with one option per ally. Each ally option leads to a
	/// node whose effect pairs that ally's contractorID with the first speaker's criminalID.
	/// </summary>
	public MissionDialogue GetTalGreviuoxPreCombat(int gangNoIn, CityMapTileScript cmtsIn)
	{
		System.Collections.Generic.List<DialogueNode> dialogueNodes = new System.Collections.Generic.List<DialogueNode>();

		string defaultPortraitString = "CharacterPortraits/ProtagonistPortrait";
		string defaultCharString = gameDataScript.allAlliesContainerList[0].characterName;

		System.Collections.Generic.List<CharacterContainer> characterContainerList = gameDataScript.currentLevelCriminalContainerList;

		int priyaDevvralPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
		int dannyMendozaPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
		int jimmyLeePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
		int joeBarleyPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
		int hopeMoseleyPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
		int sylvestraVenturiPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

		//Speaker Extras

		System.Collections.Generic.List<int> speakerCountCheckList = new System.Collections.Generic.List<int>() { 3 };
		// One requirement entry is passed here, so speakerPositions is expected to hold at least
		// one position for the lookup at index 0.
		System.Collections.Generic.List<int> speakerTagTypeList = new System.Collections.Generic.List<int>() { 1 };

		// As in the post-combat method, the gang number is read from entry 0 of the criminal list,
		// which must not be empty.
		System.Collections.Generic.List<int> speakerPositions = GetSpeakerPositions(characterContainerList[0].gangNo, characterContainerList, speakerCountCheckList, speakerTagTypeList, cmtsIn, false);
		speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, characterContainerList);

		int freindOnePosition = speakerPositions[0];
		// freindOneNumber is the criminal ID placed in every ally-selection effect at the end of
		// this method. Whichever ally is chosen, the effect refers to this one speaker.
		int freindOneNumber = characterContainerList[speakerPositions[freindOnePosition]].criminalID; //needed to pass number into library, if applicable
		int freindOneGender = characterContainerList[freindOnePosition].gender;
		string freindOneName = characterContainerList[freindOnePosition].characterName;
		// The speaker's portrait is a fixed path, while the displayed name comes from the criminal
		// container.
		string freindOneSpriteString = "CharacterPortraits/ChurchPortraits/ChurchLieutenant1";
		string freindOnePronoun = Enums.personalPronounsUpper[freindOneGender];
		string freindOnePronounTwo = Enums.possessivePronounsLower[freindOneGender];

		string jane = "Jane Riviea";
		string janeSprite = "CharacterPortraits/FarmerFemale";
		// These size and rotation vectors are handed to the MissionDialogue overload at the end of
		// this method.
		UnityEngine.Vector3 friendTwoSize = new UnityEngine.Vector3(13.05f, 9f, -13.2f);
		UnityEngine.Vector3 friendTwoRotation = new UnityEngine.Vector3(45, 135, 0);



		UnityEngine.Debug.Log("MissionDialogueDatabase.TalGrevioux. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + speakerCountCheckList.Count);

		// IDs run as follows: 0–8 for the nine opening nodes, 9 for the first choice, 10 and 11
		// for its first two outcomes, 12 and 13 for the third path, 14 for the ally choice, then
		// 15 upward for the ally outcomes.
		int nodeID = 0;
		{
			// Each node sits in its own brace block, so its locals go out of scope at the closing
			// brace and the next block starts fresh.
			string nodeDescriptionAA = "<color=cyan>[More and more people moving out of the city. Trying to get away from the violence and grime and not realising that sometimes it just follows you.]</color>";
			System.Collections.Generic.List<DialogueLink> dialogueLinksAA = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksAA.Add(new DialogueLink(nodeID + 1));

			DialogueNode nodeAA = new DialogueNode(nodeID, nodeDescriptionAA, false, dialogueLinksAA, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeAA);
			nodeID++;
		}

		{
			string nodeDescriptionBB = "<color=cyan>[Hands lashed at her back. Crimson trickling down her bowed, bruised face. Surrounding churchers' behaviour is unusual, even by their outlier heavy standard. Lot of jerky, over energised movement and snarling voices. Completely out of control.]</color>";
			System.Collections.Generic.List<DialogueLink> dialogueLinksBB = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksBB.Add(new DialogueLink(nodeID + 1));

			DialogueNode nodeBB = new DialogueNode(nodeID, nodeDescriptionBB, false, dialogueLinksBB, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeBB);
			nodeID++;
		}

		{
			string nodeDescriptionDD = "<color=cyan>[The white epicentre of the pack is a katana wielding confessor. Doesn't take much to join the dots. This is what happens when you outsource your thinking to violent lunatics.]</color>";
			System.Collections.Generic.List<DialogueLink> dialogueLinksDD = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksDD.Add(new DialogueLink(nodeID + 1));

			DialogueNode nodeDD = new DialogueNode(nodeID, nodeDescriptionDD, false, dialogueLinksDD, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeDD);
			nodeID++;
		}

		{
			string nodeDescriptionEE = "<color=cyan>[The Church of the Final Exodus trades in elysium, drug rehab, and false hope. It's a business. One which seeks to avoid public scrutiny. The thing unravelling before you is the stuff of international headlines. Someone obviously didn't read the memo.]</color>";
			System.Collections.Generic.List<DialogueLink> dialogueLinksEE = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksEE.Add(new DialogueLink(nodeID + 1));

			DialogueNode nodeEE = new DialogueNode(nodeID, nodeDescriptionEE, false, dialogueLinksEE, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeEE);
			nodeID++;
		}

		{
			string nodeDescriptionFF = "I'll convert. I'll do anything you want. Please! Don't kill me.";
			System.Collections.Generic.List<DialogueLink> dialogueLinksFF = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksFF.Add(new DialogueLink(nodeID + 1));

			// These lines use the fixed jane and janeSprite values set above rather than any
			// container from the level lists.
			DialogueNode nodeFF = new DialogueNode(nodeID, nodeDescriptionFF, false, dialogueLinksFF, janeSprite, jane, 0, -1, -1);
			dialogueNodes.Add(nodeFF);
			nodeID++;
		}

		{
			string nodeDescriptionGG = "<color=cyan>[No fire. No brimstone. Her voice is clear and calm and reasonable, but it commands attention.]</color>\n\nNormally, all are welcome to our order, but it wouldn't work in the current circumstances. Right now, you would readily accept or blaspheme any god or ideology to save your life. Your conversion would lack meaning.";
			System.Collections.Generic.List<DialogueLink> dialogueLinksGG = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksGG.Add(new DialogueLink(nodeID + 1));

			// Speaker lines pass 1, 1 as their trailing arguments, where protagonist lines pass 0,
			// -1 and the per-ally outcome nodes pass 0, 1.
			DialogueNode nodeGG = new DialogueNode(nodeID, nodeDescriptionGG, false, dialogueLinksGG, freindOneSpriteString, freindOneName, 1, 1, -1);
			dialogueNodes.Add(nodeGG);
			nodeID++;
		}

		{
			string nodeDescriptionHH = "Why? Why are you doing this? ";
			System.Collections.Generic.List<DialogueLink> dialogueLinksHH = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksHH.Add(new DialogueLink(nodeID + 1));

			DialogueNode nodeHH = new DialogueNode(nodeID, nodeDescriptionHH, false, dialogueLinksHH, janeSprite, jane, 0, -1, -1);
			dialogueNodes.Add(nodeHH);
			nodeID++;
		}

		{
			string nodeDescriptionII = "The why doesn't matter. What matters is that you're here and I'm here and something is going to happen.";
			System.Collections.Generic.List<DialogueLink> dialogueLinksII = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksII.Add(new DialogueLink(nodeID + 1));

			DialogueNode nodeII = new DialogueNode(nodeID, nodeDescriptionII, false, dialogueLinksII, freindOneSpriteString, freindOneName, 1, 1, -1);
			dialogueNodes.Add(nodeII);
			nodeID++;
		}

		{
			string nodeDescriptionJJ = "<color=cyan>[Sub zero. Ice queen. Intelligence obvious from her language. Should know better. Depending on your point of view, you might say her brain's wired wrong, or that you are looking at something walking around without a soul. Practically, you're dealing with a dangerous psychopath.]</color>";
			System.Collections.Generic.List<DialogueLink> dialogueLinksJJ = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksJJ.Add(new DialogueLink(nodeID + 1));

			DialogueNode nodeJJ = new DialogueNode(nodeID, nodeDescriptionJJ, false, dialogueLinksJJ, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeJJ);
			nodeID++;
		}

		{
			// The third constructor argument is true only here and on the ally list. Both have an
			// empty description and labelled links. nodeID is 9 at this point, so the three links
			// target IDs 10, 11 and 12.
			string nodeDescriptionKK = "";
			System.Collections.Generic.List<DialogueLink> dialogueLinksKK = new System.Collections.Generic.List<DialogueLink>()
			{
				new DialogueLink(nodeID + 1, "Attack"),
				new DialogueLink(nodeID + 2, "[Firearms] Take a shot at the confessor", new DialogueAdvantageRequisite(1, 1, GetDialogueSkillCheckValue(1,2),1)),
				new DialogueLink(nodeID + 3, "[Presence] Challenge her to a duel", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7,1),1)),
			};

			DialogueNode nodeKK = new DialogueNode(nodeID, nodeDescriptionKK, true, dialogueLinksKK, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeKK);
			nodeID++;
		}

		{
			string nodeDescriptionLL = "<color=cyan>[Situation's way too unpredictable to sit on the sidelines. You attack.]</color>";
			System.Collections.Generic.List<DialogueLink> dialogueLinksLL = new System.Collections.Generic.List<DialogueLink>();

			// This node and the one after it have empty link lists. Only the third option's
			// target, ID 12, links further on.
			DialogueNode nodeLL = new DialogueNode(nodeID, nodeDescriptionLL, false, dialogueLinksLL, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeLL);
			nodeID++;
		}

		{
			string nodeDescriptionMM = "<color=cyan>[Safety off. Chamber a round. Aim, fire. Superficial wound, upper arm. No shock, hesitation or evaluation of damage. She hones in on you in the blink of an eye and charges.]</color>";
			System.Collections.Generic.List<DialogueLink> dialogueLinksMM = new System.Collections.Generic.List<DialogueLink>();

			DialogueNode nodeMM = new DialogueNode(nodeID, nodeDescriptionMM, false, dialogueLinksMM, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeMM);
			nodeID++;
		}

		{
			string nodeDescriptionNN = "<color=cyan>[You adopt a similarly modulated tone and sentence structure.]</color>\n\nBy the same token, you will have no curiosity as to why I am here. You already know, and you know what has to happen next.";
			System.Collections.Generic.List<DialogueLink> dialogueLinksNN = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksNN.Add(new DialogueLink(nodeID + 1));

			// This node is reached only through the third option, and it links on to the speaker's
			// reply at ID 13.
			DialogueNode nodeNN = new DialogueNode(nodeID, nodeDescriptionNN, false, dialogueLinksNN, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeNN);
			nodeID++;
		}

		{
			string nodeDescriptionOO = "<color=cyan>[There's no alarm. No bluster. She strides toward you.]</color>\n\nWhich of you wishes to glimpse the world beyond?";
			System.Collections.Generic.List<DialogueLink> dialogueLinksOO = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksOO.Add(new DialogueLink(nodeID + 1));

			DialogueNode nodeOO = new DialogueNode(nodeID, nodeDescriptionOO, false, dialogueLinksOO, freindOneSpriteString, freindOneName, 1, 1, -1);
			dialogueNodes.Add(nodeOO);
			nodeID++;
		}

		{
			// The node at ID 14 lists one option per ally in currentLevelAllyList order.
			string nodeDescriptionPP = "";
			//dynamic list here, one choice per ally
			System.Collections.Generic.List<DialogueLink> dialogueLinksPP = new System.Collections.Generic.List<DialogueLink>();
			// Link i targets nodeID + 1 + i, which is 15 + i. For example, with three allies the
			// links point at 15, 16 and 17. The outcome nodes below are built in the same index
			// order, so link i lands on the node for ally i.
			for (int i = 0; i < gameDataScript.currentLevelAllyList.Count; i++)
			{
				dialogueLinksPP.Add(new DialogueLink(nodeID + 1 + i, gameDataScript.currentLevelAllyList[i].characterName));
			}

			// This node passes true and labelled links, the same combination as the first choice
			// node.
			DialogueNode nodePP = new DialogueNode(nodeID, nodeDescriptionPP, true, dialogueLinksPP, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodePP);
			nodeID++;
		}

		//player
		{
			// Ally index 0 gets the protagonist portrait and name, but its contractorID still
			// feeds the effect. This node takes ID 15 and matches the ally list's first link. It
			// needs currentLevelAllyList to hold at least one entry.
			System.Collections.Generic.List<DialogueEffect> dialogueEffects0PP = new System.Collections.Generic.List<DialogueEffect>();
			// The effect pairs the chosen ally's contractorID with freindOneNumber, the criminal
			// ID read at the top of this method.
			DialogueEffect dialogueEffect0PP = new DialogueEffect(30, gameDataScript.currentLevelAllyList[0].contractorID, freindOneNumber);
			dialogueEffects0PP.Add(dialogueEffect0PP);

			string nodeDescriptionQQ = "I got this one.";
			// Outcome nodes have no links, so each ally choice ends its path at one node.
			System.Collections.Generic.List<DialogueLink> dialogueLinksQQ = new System.Collections.Generic.List<DialogueLink>();

			DialogueNode nodeQQ = new DialogueNode(nodeID, nodeDescriptionQQ, false, dialogueLinksQQ, defaultPortraitString, defaultCharString, 0, -1, dialogueEffects0PP, -1);
			dialogueNodes.Add(nodeQQ);
			nodeID++;
		}


		//vigilantes
		for (int i = 1; i < gameDataScript.currentLevelAllyList.Count; i++)
		{
			System.Collections.Generic.List<DialogueEffect> dialogueEffects0PP = new System.Collections.Generic.List<DialogueEffect>();
			DialogueEffect dialogueEffect0PP = new DialogueEffect(30, gameDataScript.currentLevelAllyList[i].contractorID, freindOneNumber);
			dialogueEffects0PP.Add(dialogueEffect0PP);

			// The ally's name is inserted inside the cyan stage-direction tag, followed by the
			// spoken line.
			string nodeDescriptionQQ = "<color=cyan>[" + gameDataScript.currentLevelAllyList[i].characterName + " steps forward.]</color>\n\nI've got this one";
			System.Collections.Generic.List<DialogueLink> dialogueLinksQQ = new System.Collections.Generic.List<DialogueLink>();

			// Each ally outcome uses that ally's name-based portrait path and passes 0, 1 as
			// trailing arguments.
			dialogueNodes.Add(new DialogueNode(nodeID, nodeDescriptionQQ, false, dialogueLinksQQ, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[i].characterName, gameDataScript.currentLevelAllyList[i].characterName, 0, 1, dialogueEffects0PP, -1));
			nodeID++;
		}

		// This is the only ending in this file that passes the two Vector3 values into
		// MissionDialogue.
		MissionDialogue returnMissionDialogue = new MissionDialogue(dialogueNodes, friendTwoSize, friendTwoRotation, true, true, false, true, -1, -1);
		return returnMissionDialogue;
	}

	/// <summary>
	/// Builds the two-node post-combat scene: a narration node, then a final node carrying four
	/// effects. It does no speaker lookup, so it reads neither the criminal list nor the pronoun
	/// tables, only the first entry of allAlliesContainerList.
	/// </summary>
	public MissionDialogue GetTalGreviuoxPostCombat(int gangNoIn, CityMapTileScript cmtsIn)
	{
		System.Collections.Generic.List<DialogueNode> dialogueNodes = new System.Collections.Generic.List<DialogueNode>();

		string defaultPortraitString = "CharacterPortraits/ProtagonistPortrait";
		string defaultCharString = gameDataScript.allAlliesContainerList[0].characterName;

		System.Collections.Generic.List<CharacterContainer> characterContainerList = gameDataScript.currentLevelCriminalContainerList;

		int priyaDevvralPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
		int dannyMendozaPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
		int jimmyLeePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
		int joeBarleyPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
		int hopeMoseleyPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
		int sylvestraVenturiPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

		string jane = "Jane Riviea";
		string janeSprite = "CharacterPortraits/FarmerFemale";
		UnityEngine.Vector3 friendTwoSize = new UnityEngine.Vector3(13.05f, 9f, -13.2f);
		UnityEngine.Vector3 friendTwoRotation = new UnityEngine.Vector3(45, 135, 0);

		int nodeID = 0;
		{
			// This narration node links to ID 1, the final node.
			string nodeDescriptionAA = "<color=cyan>[You set her free. Call an ambulance. Apart from a few injuries from resisting the cultists, she's unhurt. Psychologically, though, it's a different story. You look at the farm house, a cheerful little thing, and doubt she will ever feel safe there again.]</color>";
			System.Collections.Generic.List<DialogueLink> dialogueLinksAA = new System.Collections.Generic.List<DialogueLink>();
			dialogueLinksAA.Add(new DialogueLink(nodeID + 1));

			DialogueNode nodeAA = new DialogueNode(nodeID, nodeDescriptionAA, false, dialogueLinksAA, defaultPortraitString, defaultCharString, 0, -1, -1);
			dialogueNodes.Add(nodeAA);
			nodeID++;
		}

		// The four effects are built outside any brace block. They share their first three
		// arguments and differ only in the last two. All four go into one list attached to the
		// final node.
		System.Collections.Generic.List<DialogueEffect> dialogueEffects0AA = new System.Collections.Generic.List<DialogueEffect>();
		DialogueEffect dialogueEffect0AA = new DialogueEffect(false, false, 12, 46, 5);
		dialogueEffects0AA.Add(dialogueEffect0AA);
		DialogueEffect dialogueEffect1AA = new DialogueEffect(false, false, 12, 33, 8);
		dialogueEffects0AA.Add(dialogueEffect1AA);

		DialogueEffect dialogueEffect2AA = new DialogueEffect(false, false, 12, 26, 5);
		dialogueEffects0AA.Add(dialogueEffect2AA);

		DialogueEffect dialogueEffect3AA = new DialogueEffect(false, false, 12, 86, 1);
		dialogueEffects0AA.Add(dialogueEffect3AA);

		string nodeDescriptionBB = "<color=cyan>[Interested in the cultist's motivation, you investigate their vehicles. One has a lot of medical equipment inside: specialised surgical equipment, chloroform, and  refridgerated containers filled with an ice-blue liquid. You shudder. It seems that Tal had something else in mind for Jane Riviea and that the spectacle with the katana was for the cultists' benefit. You salvage any useful equipment.]</color>";
		System.Collections.Generic.List<DialogueLink> dialogueLinksBB = new System.Collections.Generic.List<DialogueLink>();

		// The final node has an empty link list and carries all four effects above.
		DialogueNode nodeBB = new DialogueNode(nodeID, nodeDescriptionBB, false, dialogueLinksBB, defaultPortraitString, defaultCharString, 0, -1, dialogueEffects0AA, -1);
		dialogueNodes.Add(nodeBB);
		nodeID++;

		// This ending passes 1 and 10 as the last two arguments, where the post-combat method
		// above passes -1, -1.
		MissionDialogue returnMissionDialogue = new MissionDialogue(dialogueNodes, true, false, true, true, 1, 10);
		return returnMissionDialogue;
	}
}
