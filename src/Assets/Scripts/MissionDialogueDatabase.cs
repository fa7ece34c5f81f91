/*
 * Builds scripted mission and encounter conversations as MissionDialogue objects.
 * GetMissionDialogueFromID maps a numeric dialogue ID to one builder method and passes along the
 * gang number and map tile when that builder takes them. Each builder fills a new list of
 * DialogueNode entries and joins them with DialogueLink targets that refer to node IDs. It then
 * wraps the list with camera and flag settings. Builders that show the protagonist's or hoods'
 * names read them from the shared gameDataScript, so it must be assigned before those builders
 * run. Each call creates fresh lists, so every request returns a separate conversation object.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MissionDialogueDatabase : MonoBehaviour
{
	/// <summary>
	/// Source of the protagonist's name (allAlliesContainerList[0]) and the current level's
	/// criminals. The first-mission and De Soto builders index into it, so an unassigned reference
	/// throws NullReferenceException there. The Elena Furey builder never touches it.
	/// </summary>
	public GameDataScript gameDataScript;

	/// <summary>
	/// Public, so Unity serializes it and an Inspector value replaces Color.cyan. The node texts
	/// below write &lt;color=cyan&gt; tags directly, so changing this field does not recolour them.
	/// </summary>
	public Color actionColour = Color.cyan;

	//Check values
	private int firearmsStartValue = 35;
	/// <summary>
	/// Three values rising from 2.5 to 4.0, held at indexes 0 to 2. Reading any other index throws
	/// ArgumentOutOfRangeException from List.
	/// </summary>
	List<float> firearmsCheckSkillPointsPerLevelByDifficulty = new List<float>{2.5f, 3.3f, 4.0f};

	/// <summary>
	/// The presence option in GetFirstMissionPreCombatDialogue passes a literal 24 to
	/// DialogueAdvantageRequisite rather than reading this field, so editing this value leaves that
	/// node unchanged.
	/// </summary>
	private int presenceStartValue = 24;
	/// <summary>
	/// Three values from 1.7 to 2.9 at indexes 0 to 2. The spread is narrower than the firearms
	/// table, while the start value is lower (24 against 35).
	/// </summary>
	List<float> presenceCheckSkillPointsPerLevelByDifficulty = new List<float>{1.7f, 2.3f, 2.9f};

	/// <summary>
	/// Same start value as presence and medicine. Only firearms starts higher, at 35.
	/// </summary>
	private int bypassStartValue = 24;
	/// <summary>
	/// The flattest of the four tables, running from 1.4 to 2.1 across its three entries.
	/// </summary>
	List<float> bypassCheckSkillPointsPerLevelByDifficulty = new List<float>{1.4f, 1.65f, 2.1f};

	private int medicineStartValue = 24;
	/// <summary>
	/// Differs from the presence table only in its first entry (1.8 against 1.7).
	/// </summary>
	List<float> medicineCheckSkillPointsPerLevelByDifficulty = new List<float>{1.8f, 2.3f, 2.9f};

	/// <summary>
	/// Logs the requested ID on every call, then dispatches it to a builder. gangNoIn is forwarded
	/// only to builders that accept it. The first-mission, Elena Furey, De Soto and Cuda builders
	/// receive just the tile.
	/// </summary>
	public MissionDialogue GetMissionDialogueFromID(int requestedDialogueIDIn, int gangNoIn, CityMapTileScript cmtsIn)
	{
		Debug.Log("MissionDialogueDatabase.GetMissionDialogueFromID. Method called. Requested dialogue is: " + requestedDialogueIDIn);

		// ID 0 returns null without any log. IDs with no case return null after logging an error.
		// Callers therefore have to handle a null result on both paths.
		switch (requestedDialogueIDIn)
		{
		//None
		case 0: return null;
		//Encounters
		case 1: return GetElenaFureyEncounterDialogue(cmtsIn);

		// IDs 3 and 4 bracket the first mission's fight: 3 builds the stand-off with the hoods and
		// 4 builds Doc's introduction afterwards.
		case 3: return GetFirstMissionPreCombatDialogue(cmtsIn);
		case 4: return GetFirstMissionPostCombatDialogue(cmtsIn);

		case 5: return GetDeSotoEncounterPreMissionDialogue(cmtsIn);

		//Pre mission
		case 6: return GetWolvesOfTheNightPreMissionDialogue(gangNoIn, cmtsIn);
		case 7: return GetMeltDownPreMissionDialogue(gangNoIn, cmtsIn);
		case 8: return GetTooManyQuestionsPreMissionDialogue(gangNoIn, cmtsIn);
		case 9: return GetProphetsOfTheFallPreMissionDialogue(gangNoIn, cmtsIn);
		case 10: return GetPoisonedChalicePreMissionDialogue(gangNoIn, cmtsIn);
		case 11: return GetBreakInDialogue1(gangNoIn, cmtsIn);
		case 12: return GetTheHitPreMissionDialogue(gangNoIn, cmtsIn);
		case 13: return GetGraveRobbersPreMissionDialogue(gangNoIn, cmtsIn);
		case 14: return GetBootleggersPreMissionDialogue(gangNoIn, cmtsIn);
		case 15: return GetGrandTheologyAutoPreMissionDialogue(gangNoIn, cmtsIn);
		case 16: return GetBarbariansNonCombatEncounter(gangNoIn, cmtsIn);
		case 17: return GetBlackmailPreMissionDialogue(gangNoIn, cmtsIn);
		case 18: return GetEscortMissionPreMissionDialogue(gangNoIn, cmtsIn);
		case 19: return GetDilettanePreMissionDialogue(gangNoIn, cmtsIn);

		//Cuda
		case 20: return GetCudaPreMissionDialogue(cmtsIn);
		// Like IDs 1, 3, 4, 5, 33 and 34, the Cuda builders take only the tile, so gangNoIn is
		// dropped for these IDs.
		case 21: return GetCudaPostMissionDialogue(cmtsIn);

		//Encounters
		case 22: return GetPrecipiceNonCombatEncounter(gangNoIn, cmtsIn);
		case 23: return GetIntimidationEncounter(gangNoIn, cmtsIn);
		case 24: return GetAmbushPreDialogue(gangNoIn, cmtsIn);

		//Pre mission (2/2)
		case 25: return GetArcadiEncounterPreMissionDialogue(gangNoIn, cmtsIn);
		case 26: return GetMethodActorNonCombatEncounter(gangNoIn, cmtsIn);
		case 27: return GetFromThePastPreMissionDialogue(gangNoIn, cmtsIn);
		// IDs 27 and 28 both call the same builder with the same arguments, so either ID yields
		// identical content.
		case 28: return GetFromThePastPreMissionDialogue(gangNoIn, cmtsIn);
		case 29: return GetEdgarEncounterPreMissionDialogue(gangNoIn, cmtsIn);
		case 30: return GetEdgarEncounterPostMissionDialogue(gangNoIn, cmtsIn);
		case 31: return GetCaiaEncounterPreMissionDialogue(gangNoIn, cmtsIn);
		case 32: return GetRayCaseEncounterPostDialogue(gangNoIn, cmtsIn);
		case 33: return GetDeSotoEncounterPostMissionDialogue(cmtsIn);
		case 34: return GetElenaFureyEncounterPostMissionDialogue(cmtsIn);
		case 35: return GetInsuranceClaimPreMissionDialogue(gangNoIn, cmtsIn);
		case 36: return GetRookieNonCombatEncounter(gangNoIn, cmtsIn);
		case 37: return GetDroppedWalletNonCombatEncounter(gangNoIn, cmtsIn);
		case 38: return GetSpareChangeNonCombatEncounter(gangNoIn, cmtsIn);

		//Post missions
		case 39: return GetDilettanePostMissionDialogue(gangNoIn, cmtsIn);
		case 40: return GetInsuranceClaimPostMissionDialogue(gangNoIn, cmtsIn);
		case 41: return GetMeltDownPostMissionDialogue(gangNoIn, cmtsIn);
		case 42: return GetTheHitPostMissionDialogue(gangNoIn, cmtsIn);
		case 43: return GetGraveDiggersPostMissionDialogue(gangNoIn, cmtsIn);

		//Boss pre missions.
		case 44: return GetChurcherBossPreMissionDialogue(gangNoIn, cmtsIn);
		case 45: return GetSurvivalistBossPreMissionDialogue(gangNoIn, cmtsIn);
		case 46: return GetMafiaBossPreMissionDialogue(gangNoIn, cmtsIn);

		//Boss 1 - Kurt Renko
		case 47: return GetKurtRenkoPreCombat(gangNoIn, cmtsIn);
		case 48: return GetKurtRenkoPostCombat(gangNoIn, cmtsIn);
		// IDs 48 and 49 are two Kurt Renko post-combat variants. This method does not choose
		// between them; whoever passes the ID does.
		case 49: return GetKurtRenkoPostCombatNoElena(gangNoIn, cmtsIn);

		//Boss 2 - Sylvestra Venturi
		case 50: return GetSylvestraVenturiPreCombat(gangNoIn, cmtsIn);
		case 51: return GetSylvestraVenturiPostCombat(gangNoIn, cmtsIn);

		//Boss 3 - Tal Greviuox
		case 52: return GetTalGreviuoxPreCombat(gangNoIn, cmtsIn);
		case 53: return GetTalGreviuoxPostCombat(gangNoIn, cmtsIn);

		//Boss 4 - Rico Lucchesi
		case 54: return GetRicoLucchesiPreCombat(gangNoIn, cmtsIn);
		case 55: return GetRicoLucchesiPostCombat(gangNoIn, cmtsIn);

		//Boss 5 - Cornelius Kemp
		case 56: return GetStatueBreakersPreCombat(gangNoIn, cmtsIn);

		//Boss 6 - Jana Matthys
		case 57: return GetJanaMatthysPreCombat(gangNoIn, cmtsIn);

		//Boss 7 - Arnan Tate
		case 58: return GetArnanTatePreCombat(gangNoIn, cmtsIn);

		case 59: return GetMeltDownFailPostMissionDialogue(gangNoIn, cmtsIn);
		case 60: return GetTheHitFailPostMissionDialogue(gangNoIn, cmtsIn);

		case 61: return GetBlackmailPostMissionDialogue(gangNoIn, cmtsIn);
		case 62: return GetBlackmailFailPostMissionDialogue(gangNoIn, cmtsIn);
		case 63: return GetInsuranceClaimFailPostMissionDialogue(gangNoIn, cmtsIn);
		case 64: return GetSurvivalistBossPostMissionDialogue(gangNoIn, cmtsIn);
		case 65: return GetChurcherBossPostMissionDialogue(gangNoIn, cmtsIn);
		default:
			// Reached for ID 2, which has no case, and for any ID below 0 or above 65. All of 0, 1
			// and 3 to 65 are handled above.
			Debug.LogError("MissionDialogueManager.GetDialogue. No entry for dialogue ID: " + requestedDialogueIDIn);
			return null;
		}
	}

	/// <summary>
	/// Builds the stand-off with two hoods. Nodes 0 and 1 lead to the protagonist's choice node 2,
	/// which branches to node 3 (the presence option, gated by a requisite) or node 4 (refuse).
	/// Neither branch has outgoing links, so the conversation ends on whichever is taken. The
	/// camera is placed at a fixed position and rotation for this scene.
	/// </summary>
	public MissionDialogue GetFirstMissionPreCombatDialogue(CityMapTileScript cmtsIn)
	{

		List<DialogueNode> dialogueNodeList = new List<DialogueNode>();

		//Make a list of speakers - will make choosing ids inside functions later on easier.
		//This only determines the order of characters - not when they actually speak.
		List <CharacterContainer> topRowSpeakerList = gameDataScript.currentLevelCriminalContainerList;//descriptor = 1
		// topRowSpeakerList is the same List object as
		// gameDataScript.currentLevelCriminalContainerList, not a copy. The returned IDs need at
		// least two entries, and each must be a valid index into that list, or the lookups below
		// throw ArgumentOutOfRangeException. For example, IDs [3, 0] make hood 1 the criminal at
		// index 3 and hood 2 the one at index 0.
		List<int> criminalSpeakerIds = GetCriminalSpeakerIds(2);


		//Portrait locations
		string protagonistPortraitLocation = "CharacterPortraits/ProtagonistPortrait";

		// Index 0 of allAlliesContainerList is treated as the protagonist. An empty list throws
		// here.
		string walterName = gameDataScript.allAlliesContainerList[0].characterName;


		// Only hood 1's portrait, name and ID are placed into nodes. Hood 2's portrait and name
		// reach just the log line below.
		string hoodPortraitLocation1 = topRowSpeakerList[criminalSpeakerIds[0]].portraitLocation;
		string hoodPortraitLocation2 = topRowSpeakerList[criminalSpeakerIds[1]].portraitLocation;

		string hoodName1 = topRowSpeakerList[criminalSpeakerIds[0]].characterName;
		string hoodName2 = topRowSpeakerList[criminalSpeakerIds[1]].characterName;
		int hoodId1 = criminalSpeakerIds[0];
		int hoodId2 = criminalSpeakerIds[1];


		// Passed in the descriptor slot of both hood nodes. Node 3 passes 0 in the same slot for
		// the protagonist.
		int hoodDescriptorCharacterId = 1;

		Debug.Log("MissionDialogueDatabase.GetFirstMissionPreCombatDialogue. Hood portrait location is: " + hoodPortraitLocation2);

		// Narration is wrapped in a Unity rich-text <color=cyan> span, and spoken words follow
		// after two newlines. Every builder here writes its texts this way.
		string introNpcDialogueText = "<color=cyan>[The hoods turn to face you. The flashed kid in a cookie jar expressions harden into hostile sneers.]</color>\n\nLittle early for Halloween. Keep moving, pal.";
		// This link carries only a target ID, making an unconditional step from node 0 to node 1.
		List<DialogueLink> introNpcDialogueLinkList = new List<DialogueLink>{new DialogueLink(1)};
		// Node IDs run from 0 upward in the order nodes are added, so in every builder here a
		// node's ID also equals its list index. Each DialogueLink target refers to one of these
		// IDs.
		DialogueNode introNpcDialogue = new DialogueNode(0, introNpcDialogueText, false, introNpcDialogueLinkList, hoodPortraitLocation1, hoodName1, hoodDescriptorCharacterId, hoodId1);
		dialogueNodeList.Add(introNpcDialogue);

		string hood2DialogueText = "<color=cyan>[Their laughter subsides. Their victim's moans rise to the level of perception. In the interplay of fear and anger, the latter gains ascendance.]</color>";
		List<DialogueLink> hood2DialogueLinkList = new List<DialogueLink>{new DialogueLink(2)};
		// This narration still uses hood 1's portrait, name and ID, so both opening nodes present
		// the same speaker.
		DialogueNode hood2Dialogue = new DialogueNode(1, hood2DialogueText, false, hood2DialogueLinkList, hoodPortraitLocation1, hoodName1, hoodDescriptorCharacterId, hoodId1);
		dialogueNodeList.Add(hood2Dialogue);


		//Your response

		string protagChoiceDialogueText = string.Empty;
		// Two labelled links form the choice. "Refuse to leave." goes to node 4. The presence
		// option goes to node 3 and also carries a DialogueAdvantageRequisite built from 1, 7, 24
		// and 1. The list order differs from the target order, so reordering the list changes the
		// option order without changing destinations.
		List<DialogueLink> protagChoiceDialogueLinkList = new List<DialogueLink>{new DialogueLink(4, "Refuse to leave."), new DialogueLink(3, "[Presence] Feign indifference to the threat.", new DialogueAdvantageRequisite(1, 7, 24, 1))};
		// The third argument is true only here, on the one node whose links carry labels. Its text
		// is empty because the link labels hold the wording.
		DialogueNode protagChoiceDialogue = new DialogueNode(2, protagChoiceDialogueText, true, protagChoiceDialogueLinkList, protagonistPortraitLocation, walterName);
		dialogueNodeList.Add(protagChoiceDialogue);


		//Response

		string protagPositiveResponseText = "<color=cyan>[You remain silent, hitching your shoulders in an anticipatory gesture. Sudden uncertainty in their eyes. They've nothing to go on. You could be a psychopath or spec ops soldier, but this is still heading toward a fight.]</color>";
		// No outgoing links, so node 3 ends the conversation.
		List<DialogueLink> protagPositiveResponseLinkList = new List<DialogueLink>{};

		// Attached to node 3 alone, so this effect applies only when the presence branch is taken.
		// Node 4 carries no effect list.
		DialogueEffect protagOneTimeDialogueEffectHide = new DialogueEffect(true, false, 0, 1, -1);
		List<DialogueEffect> hideOneTimeDialogueEffectList = new List<DialogueEffect>{protagOneTimeDialogueEffectHide};


		// Passes 0 and -1 before the effect list to reach the overload that accepts effects. The
		// other protagonist nodes in this class omit those arguments.
		DialogueNode protagPositiveResponse = new DialogueNode(3, protagPositiveResponseText, false, protagPositiveResponseLinkList,  protagonistPortraitLocation, walterName, 0, -1, hideOneTimeDialogueEffectList);
		dialogueNodeList.Add(protagPositiveResponse);

		//Negative response

		string protagNegativeResponseText = "Not going anywhere. Neither are you.";
		// Also empty, so refusing ends the dialogue at node 4.
		List<DialogueLink> protagNegativeResponseLinkList = new List<DialogueLink>{};

		DialogueNode protagNegativeResponse = new DialogueNode(4, protagNegativeResponseText, false, protagNegativeResponseLinkList,  protagonistPortraitLocation, walterName);
		dialogueNodeList.Add(protagNegativeResponse);


		// Fixed camera placement for this scene. The next line gives the rotation (45, 180, 0),
		// and both are handed to MissionDialogue below.
		Vector3 defensiveSurvivalistCameraPos = new Vector3(10.3f, 10f, -7.4f);
		Vector3 defensiveSurvivalistCameraRot = new Vector3(45, 180, 0);

		// This overload takes the camera position and rotation plus two true flags. The
		// post-combat builder uses a shorter overload without camera vectors.
		MissionDialogue firstMissionPreCombatDialogue = new MissionDialogue(dialogueNodeList, defensiveSurvivalistCameraPos, defensiveSurvivalistCameraRot, true, true);

		return firstMissionPreCombatDialogue;
	}

	/// <summary>
	/// Builds Doc's introduction after the first fight: nine nodes, 0 to 8, each linking to the
	/// next, with no branch. Doc's name and portrait path are literals, while the protagonist's
	/// name comes from gameDataScript.
	/// </summary>
	public MissionDialogue GetFirstMissionPostCombatDialogue(CityMapTileScript cmtsIn)
	{
		List<DialogueNode> dialogueNodeList = new List<DialogueNode>();

		//Portrait locations
		string protagonistPortraitLocation = "CharacterPortraits/ProtagonistPortrait";
		string docPortraitLocation = "CharacterPortraits/Doc";

		// Same rule as the pre-combat builder: allAlliesContainerList must hold at least one entry
		// or this throws.
		string protagonistName = gameDataScript.allAlliesContainerList[0].characterName;

		string introNpcDialogueText = "<color=cyan>[You move toward the man, who probes his face gently, winces, and with an effort stands.  Somehow, you get the impression this was not a unique occurrence. He extends a bloodied hand.]</color>";

		List<DialogueLink> introNpcDialogueLinkList = new List<DialogueLink>{new DialogueLink(1)};

		// Supplied only to node 0, in the argument slot after two zeros. The remaining Doc nodes
		// use the shorter constructor without it.
		Vector2 docPropAndInteractionID = new Vector2(0.0f, 1.0f);

		// Doc's nodes pass 0 in the descriptor slot, unlike the hood nodes, which pass 1.
		DialogueNode introNpcDialogue = new DialogueNode(0, introNpcDialogueText, false, introNpcDialogueLinkList, docPortraitLocation, "Doc", 0 , 0, docPropAndInteractionID);
		dialogueNodeList.Add(introNpcDialogue);

		string doc2DialogueText = "Kid, I'm not sure whether you're tough and clever or lucky and stupid, but either way, I owe you one. Name's Doc. Why don't you let me patch you up. Least I can do.";

		List<DialogueLink> doc2DialogueLinkList = new List<DialogueLink>{new DialogueLink(2)};

		DialogueNode doc2Dialogue = new DialogueNode(1, doc2DialogueText, false, doc2DialogueLinkList, docPortraitLocation, "Doc", 0, 0);
		dialogueNodeList.Add(doc2Dialogue);

		string protagResponseText = "<color=cyan>[You scan the building for a placard or sign. There isn't one.]</color>\n\nYou're a doctor?";

		List<DialogueLink> protagResponseLinkList = new List<DialogueLink>{new DialogueLink(3)};

		DialogueNode protagResponse = new DialogueNode(2, protagResponseText, false, protagResponseLinkList, protagonistPortraitLocation, protagonistName);
		dialogueNodeList.Add(protagResponse);

		string doc3DialogueText = "<color=cyan>[Doc's shrug expertly conveys indifference with a hint of impatience.]</color>\n\nPretty much. I'm a vet by trade, which is the same as being a doctor, when you're dealing with animals like these.";

		List<DialogueLink> doc3DialogueLinkList = new List<DialogueLink>{new DialogueLink(4)};

		DialogueNode doc3Dialogue = new DialogueNode(3, doc3DialogueText, false, doc3DialogueLinkList, docPortraitLocation, "Doc", 0, 0);
		dialogueNodeList.Add(doc3Dialogue);

		string protag2DialogueText = "Man is more ape than any ape.\n\n<color=cyan>[Doc aims a kick at the nearest goon, who moans distantly under the impact.]\n\n</color>";

		List<DialogueLink> doc4DialogueLinkList = new List<DialogueLink>{new DialogueLink(5)};

		DialogueNode doc4Dialogue = new DialogueNode(4, protag2DialogueText, false, doc4DialogueLinkList, docPortraitLocation, "Doc", 0, 0);
		dialogueNodeList.Add(doc4Dialogue);

		string doc5DialogueText = "They come in leaking blood, crying about getting shot while holding up a convenience store or participating in some other degenerate pastime. I hook them up to the nitrous, they laugh some, pass out, then I poke the lead out. Most of the time, they don't mug me afterwards.";

		List<DialogueLink> doc5DialogueLinkList = new List<DialogueLink>{new DialogueLink(6)};

		DialogueNode doc5Dialogue = new DialogueNode(5, doc5DialogueText, false, doc5DialogueLinkList, docPortraitLocation, "Doc", 0, 0);
		dialogueNodeList.Add(doc5Dialogue);

		string protag4DialogueText = "A giggle doc.";

		List<DialogueLink> protag4DialogueLinkList = new List<DialogueLink>{new DialogueLink(7)};

		DialogueNode protag4Dialogue = new DialogueNode(6, protag4DialogueText, false, protag4DialogueLinkList, protagonistPortraitLocation, protagonistName);
		dialogueNodeList.Add(protag4Dialogue);


		string doc6DialogueText = "<color=cyan>[Doc cracks a grin.]</color>\n\nLay off the dime novels, kid. They're clearly not doing you any good. Look at you!";

		List<DialogueLink> doc6DialogueLinkList = new List<DialogueLink>{new DialogueLink(8)};

		DialogueNode doc6Dialogue = new DialogueNode(7, doc6DialogueText, false, doc6DialogueLinkList, docPortraitLocation, "Doc", 0, 0);
		dialogueNodeList.Add(doc6Dialogue);

		string doc7DialogueText = "Gonna have to lay low after this. I'll patch you up, on the house, give you some meds and my new address, in case you're planning on making a habit out of this.";

		// Empty list, so node 8 closes the conversation.
		List<DialogueLink> doc7DialogueLinkList = new List<DialogueLink>{};

		DialogueNode doc7Dialogue = new DialogueNode(8, doc7DialogueText, false, doc7DialogueLinkList, docPortraitLocation, "Doc", 0, 0);
		dialogueNodeList.Add(doc7Dialogue);


		// This overload takes no camera vectors, just the node list and three flags (true, false,
		// true). The flags differ from the pre-combat call, which passes vectors and two true
		// flags.
		MissionDialogue firstMissionPreCombatDialogue = new MissionDialogue(dialogueNodeList, true, false, true);

		return firstMissionPreCombatDialogue;
	}



	/// <summary>
	/// Builds the Elena Furey interrogation scene: nine nodes alternating between her and Nathaniel
	/// Cook, linked from 0 to 8 in a straight line with no player choice. Every node for her shows
	/// the name "???". No value here comes from gameDataScript, so this builder does not depend on
	/// it being assigned.
	/// </summary>
	public MissionDialogue GetElenaFureyEncounterDialogue(CityMapTileScript cmtsIn)
	{
		Debug.Log("MissionDialogueManager.GetElenaFureyDialogue. Method called");
		List<DialogueNode> dialogueNodeList = new List<DialogueNode>();

		//Portrait locations
		string elenaPortraitLocation = "CharacterPortraits/Elena Furey";
		// Her nodes pass 0 here and Cook's pass 1, so only his name receives the coloured style.
		int descriptorOffset = 0; //0/1. 1 has a colour applied to the name.
		// Passed after descriptorOffset on every node for her. Cook's nodes stop at the descriptor
		// argument.
		int elenaCameraWholeTileAdjustment = 0;

		//Nathaniel Cook
		string survPortaitLocation = "CharacterPortraits/SurvivalistPortraits/SurvivalistSoldierM";
		string nName = "Nathaniel Cook";
		int nDescriptorOffset = 1; //0/1. 1 has a colour applied to the name.

		//Portrait locations
		string protagonistPortraitLocation = "CharacterPortraits/ProtagonistPortrait";

		// Camera for this scene. The rotation's middle value is 270, compared with 180 in the
		// first-mission and De Soto scenes.
		Vector3 survivalistInterrogationCameraPos = new Vector3(31.9f, 9.0f, -33f);
		Vector3 survivalistInterrogationCameraRot = new Vector3(45, 270, 0);
		string elena1DialogueText = "A name. Give me a name.";
		List<DialogueLink> elena1DialogueLinkList = new List<DialogueLink>{new DialogueLink(1)};
		DialogueNode elena1Dialogue = new DialogueNode(0, elena1DialogueText, false, elena1DialogueLinkList, elenaPortraitLocation, "???", descriptorOffset, elenaCameraWholeTileAdjustment);
		dialogueNodeList.Add(elena1Dialogue);

		string surv1DialogueText = "<color=cyan>[The survivalist spits on the oil stained concrete. His saliva is heavily mottled with blood. Despite his situation and evident pain, he defiantly holds his interrogator's stare.]</color>\n\nGoing to have to do better than that. They prepare us for this sort of thing in train...";
		List<DialogueLink> surv1DialogueLinkList = new List<DialogueLink>{new DialogueLink(2)};
		// Cook's nodes use the seven-argument constructor, so no camera adjustment value is passed
		// for him.
		DialogueNode surv1Dialogue = new DialogueNode(1, surv1DialogueText, false, surv1DialogueLinkList, survPortaitLocation, nName, nDescriptorOffset);
		dialogueNodeList.Add(surv1Dialogue);

		string elena2DialogueText = "<color=cyan>[She drives the barrel of a vicious looking SMG into the survivalist's shoulder. Based on the intensity of his scream, the barrel connected with a gunshot wound it recently authored.]</color>\n\nA name. Not going to ask again.";
		List<DialogueLink> elena2DialogueLinkList = new List<DialogueLink>{new DialogueLink(3)};
		DialogueNode elena2Dialogue = new DialogueNode(2, elena2DialogueText, false, elena2DialogueLinkList, elenaPortraitLocation, "???", descriptorOffset, elenaCameraWholeTileAdjustment);
		dialogueNodeList.Add(elena2Dialogue);

		string surv2DialogueText = "<color=cyan>[The gasping survivalist catches sight of you. The expression on his face tips his interrogator off to your presence.]</color>";
		List<DialogueLink> surv2DialogueLinkList = new List<DialogueLink>{new DialogueLink(4)};
		DialogueNode surv2Dialogue = new DialogueNode(3, surv2DialogueText, false, surv2DialogueLinkList, survPortaitLocation, nName, nDescriptorOffset);
		dialogueNodeList.Add(surv2Dialogue);

		string elena3DialogueText = "<color=cyan>[She turns in blur, stopping with smooth precision as the SMG draws level with your head.]</color>\n\nI'll take the fact you haven't shot me yet as an indication you don't intend to.";
		List<DialogueLink> elena3DialogueLinkList = new List<DialogueLink>{new DialogueLink(5)};
		DialogueNode elena3Dialogue = new DialogueNode(4, elena3DialogueText, false, elena3DialogueLinkList, elenaPortraitLocation, "???", descriptorOffset, elenaCameraWholeTileAdjustment);
		dialogueNodeList.Add(elena3Dialogue);

		string surv3DialogueText = "<color=cyan>[The survivalist shakes his head, grinning. He has the look of a man with plenty of spirit, but not the most finely honed sense of self preservation.]</color>\n\nGreat. Another freak in fancy dress. Maybe you two oughta hook up, start up a family.";
		List<DialogueLink> surv3DialogueLinkList = new List<DialogueLink>{new DialogueLink(6)};
		DialogueNode surv3Dialogue = new DialogueNode(5, surv3DialogueText, false, surv3DialogueLinkList, survPortaitLocation, nName, nDescriptorOffset);
		dialogueNodeList.Add(surv3Dialogue);

		string elena4DialogueText = "<color=cyan>[It's immediately obvious that the survivalist's comment hit something. She snarls, poise and precision gone as she lashes out, catching the survialist in the mouth with a brutal backhand, which connects with a sharp, crunching sound.]</color>";
		List<DialogueLink> elena4DialogueLinkList = new List<DialogueLink>{new DialogueLink(7)};
		DialogueNode elena4Dialogue = new DialogueNode(6, elena4DialogueText, false, elena4DialogueLinkList, elenaPortraitLocation, "???", descriptorOffset, elenaCameraWholeTileAdjustment);
		dialogueNodeList.Add(elena4Dialogue);

		string surv4DialogueText = "<color=cyan>[The survivalist nearly blacks out, but recovers at the sound of heavy vehicles coming to a stop nearby. He works up a smile, revealing a 5 figure dental bill. His words have a hissing, serpentine quality.]</color>\n\nStupid bitch. You don't even have the first idea of how dead you are.";
		List<DialogueLink> surv4DialogueLinkList = new List<DialogueLink>{new DialogueLink(8)};
		DialogueNode surv4Dialogue = new DialogueNode(7, surv4DialogueText, false, surv4DialogueLinkList, survPortaitLocation, nName, nDescriptorOffset);
		dialogueNodeList.Add(surv4Dialogue);

		string elena5DialogueText = "<color=cyan>[She calmly levels the barrel between the survivalist's eyes, flicks the trigger. Everything that the man was, the faces and the things he knew, spray in a dark red gout across the dirty concrete.]</color>\n\nCompany. Going to have to fight our way out.";
		List<DialogueLink> elena5DialogueLinkList = new List<DialogueLink>{};
		// The last node adds a zero Vector2 in the slot where Doc's node 0 passes (0, 1). Its
		// empty link list ends the scene.
		DialogueNode elena5Dialogue = new DialogueNode(8, elena5DialogueText, false, elena5DialogueLinkList, elenaPortraitLocation, "???", descriptorOffset, elenaCameraWholeTileAdjustment, new Vector2(0f, 0.0f));
		dialogueNodeList.Add(elena5Dialogue);

		// Same camera overload as the first-mission stand-off, with both flags true.
		MissionDialogue inspectorMojaveEncounterDialogue = new MissionDialogue(dialogueNodeList, survivalistInterrogationCameraPos, survivalistInterrogationCameraRot, true, true);
		return inspectorMojaveEncounterDialogue;
	}

	/// <summary>
	/// Builds the De Soto encounter: eleven nodes, 0 to 10, each linking to the next, with no
	/// branches. The protagonist speaks once, at node 3, and the other nodes alternate between De
	/// Soto and Galligan.
	/// </summary>
	public MissionDialogue GetDeSotoEncounterPreMissionDialogue(CityMapTileScript cmtsIn)
	{
		Debug.Log("MissionDialogueManager.GetElenaFureyDialogue. Method called");
		List<DialogueNode> dialogueNodeList = new List<DialogueNode>();

		string deSotoPortraitLocation = "CharacterPortraits/Emilia De Soto";
		// Every De Soto and Galligan node passes deSotoCameraHalfTileAdjustment (0) and then this
		// value (1). These fill the slots where the Elena builder passes its descriptor offset and
		// whole-tile adjustment.
		int deSotoCameraWholeTileAdjustment = 1;
		int deSotoCameraHalfTileAdjustment = 0;
		string deSotoName = "Emilia De Soto";

		string mikePortraitLocation = "CharacterPortraits/Mike Galligan";
		int mikeCameraWholeTileAdjustment = 1;
		string mikeName = "Mike Galligan";

		//Portrait locations
		string protagonistPortraitLocation = "CharacterPortraits/ProtagonistPortrait";

		// Throws if allAlliesContainerList is empty. Node 3 is the only node that uses this name.
		string protagonistName = gameDataScript.allAlliesContainerList[0].characterName;

		// Camera placement for this scene. The rotation (45, 180, 0) matches the first-mission
		// stand-off.
		Vector3 joeEncounterCameraPos = new Vector3(14f, 9f, -29f);
		Vector3 joeEncounterCameraRot = new Vector3(45, 180, 0);
		string emilia1DialogueText = "<color=cyan>[Alert, she scans the urban battlefield, pistol at the ready. Downed army camo clad figures writhe testament to the quality of her aim. She flicks a glance at the wounded officer resting against the cruiser.]</color>\n\nHow you doin', Mike?";
		List<DialogueLink> emilia1DialogueLinkList = new List<DialogueLink>{new DialogueLink(1)};
		DialogueNode emilia1Dialogue = new DialogueNode(0, emilia1DialogueText, false, emilia1DialogueLinkList, deSotoPortraitLocation, deSotoName, deSotoCameraHalfTileAdjustment, deSotoCameraWholeTileAdjustment);
		dialogueNodeList.Add(emilia1Dialogue);

		string mike1DialogueText = "<color=cyan>[Galligan's gruff tone disguises most of the strain in his voice.]</color>\n\nIf you're asking me if it hurts, yeah. If you're asking if I'm buying the farm, not today. You get all of the bastards?";
		List<DialogueLink> mike1DialogueLinkList = new List<DialogueLink>{new DialogueLink(2)};
		// Galligan's nodes take the De Soto adjustment variables, so changing
		// mikeCameraWholeTileAdjustment has no effect on them.
		DialogueNode mike1Dialogue = new DialogueNode(1, mike1DialogueText, false, mike1DialogueLinkList, mikePortraitLocation, mikeName, deSotoCameraHalfTileAdjustment, deSotoCameraWholeTileAdjustment);
		dialogueNodeList.Add(mike1Dialogue);


		string emilia2DialogueText = "<color=cyan>[De Soto's gaze covers the prone forms, searching for signs of aggressive movement.]</color>\n\nAll the ones I can see. Fucking survivalists. If there's any of them left, they know our backup's inbound.";
		List<DialogueLink> emilia2DialogueLinkList = new List<DialogueLink>{new DialogueLink(3)};
		DialogueNode emilia2Dialogue = new DialogueNode(2, emilia2DialogueText, false, emilia2DialogueLinkList, deSotoPortraitLocation, deSotoName, deSotoCameraHalfTileAdjustment, deSotoCameraWholeTileAdjustment);
		dialogueNodeList.Add(emilia2Dialogue);

		string protag3DialogueText = "<color=cyan>[There's really no such thing as a good time for an armed vigilante to reveal himself to a pair of twitchy cops, but since time appears to be of the essence, you announce your friendly intent and emerge from hiding.]</color>";
		List<DialogueLink> protag3DialogueLinkList = new List<DialogueLink>{new DialogueLink(4)};
		// The only protagonist node here. Like the other protagonist nodes, it uses the
		// six-argument constructor without adjustment values.
		DialogueNode protag3Dialogue = new DialogueNode(3, protag3DialogueText, false, protag3DialogueLinkList, protagonistPortraitLocation, protagonistName);
		dialogueNodeList.Add(protag3Dialogue);

		string emilia4DialogueText = "<color=cyan>[And into the business end of DeSoto's heavy pistol. Her face is strained at the effort of keeping it raised. Blood seeps through a tear in her jacket's upper arm.]</color>\n\nDo not move.";
		List<DialogueLink> emilia4DialogueLinkList = new List<DialogueLink>{new DialogueLink(5)};
		DialogueNode emilia4Dialogue = new DialogueNode(4, emilia4DialogueText, false, emilia4DialogueLinkList, deSotoPortraitLocation, deSotoName, deSotoCameraHalfTileAdjustment, deSotoCameraWholeTileAdjustment);
		dialogueNodeList.Add(emilia4Dialogue);

		string emilia5DialogueText = "<color=cyan>[Recognition, then irritated disbelief crosses her face.]</color>\n\nYou've got to be kidding me. Lured into a blind alley, attacked by a bunch of psycho gun nuts, a gut shot partner, and now Captain Mayhem shows up?";
		List<DialogueLink> emilia5DialogueLinkList = new List<DialogueLink>{new DialogueLink(6)};
		DialogueNode emilia5Dialogue = new DialogueNode(5, emilia5DialogueText, false, emilia5DialogueLinkList, deSotoPortraitLocation, deSotoName, deSotoCameraHalfTileAdjustment, deSotoCameraWholeTileAdjustment);
		dialogueNodeList.Add(emilia5Dialogue);

		string mike3DialogueText = "<color=cyan>[Galligan twists toward you. The movement costs him a wince.]</color>\n\nWell, if it isn't the guy. The talk of the town.";
		List<DialogueLink> mike3DialogueLinkList = new List<DialogueLink>{new DialogueLink(7)};
		DialogueNode mike3Dialogue = new DialogueNode(6, mike3DialogueText, false, mike3DialogueLinkList, mikePortraitLocation, mikeName, deSotoCameraHalfTileAdjustment, deSotoCameraWholeTileAdjustment);
		dialogueNodeList.Add(mike3Dialogue);

		string emilia6DialogueText = "I know who he is, Galligan. He's wanted by the RCPD and I gotta arrest him.\n\n<color=cyan>[She hitches the tip of pistol upward.]</color>\n\nHands up. Slow.";
		List<DialogueLink> emilia6DialogueLinkList = new List<DialogueLink>{new DialogueLink(8)};
		DialogueNode emilia6Dialogue = new DialogueNode(7, emilia6DialogueText, false, emilia6DialogueLinkList, deSotoPortraitLocation, deSotoName, deSotoCameraHalfTileAdjustment, deSotoCameraWholeTileAdjustment);
		dialogueNodeList.Add(emilia6Dialogue);

		string mike2DialogueText = "Back up De Soto. We're in a jam. This guy shows up, offers to help, and he's more or less on our side. Be pragmatic. Quit pointing your piece at him.";
		List<DialogueLink> mike2DialogueLinkList = new List<DialogueLink>{new DialogueLink(9)};
		DialogueNode mike2Dialogue = new DialogueNode(8, mike2DialogueText, false, mike2DialogueLinkList, mikePortraitLocation, mikeName, deSotoCameraHalfTileAdjustment, deSotoCameraWholeTileAdjustment);
		dialogueNodeList.Add(mike2Dialogue);

		string emilia7DialogueText = "<color=cyan>[DeSoto bites her lip, hesitates. You have the distinct feeling this is not a common occurence.]</color>";
		List<DialogueLink> emilia7DialogueLinkList = new List<DialogueLink>{new DialogueLink(10)};
		DialogueNode emilia7Dialogue = new DialogueNode(9, emilia7DialogueText, false, emilia7DialogueLinkList, deSotoPortraitLocation, deSotoName, deSotoCameraHalfTileAdjustment, deSotoCameraWholeTileAdjustment);
		dialogueNodeList.Add(emilia7Dialogue);

		string emilia8DialogueText = "<color=cyan>[The decision making process is simplified by a burst of automatic weapons fire which slams into the side of the cruiser. DeSoto's returns precise fire.]</color>\n\nFive minutes. That's all we need. Don't turn it into a complete bloodbath, I want to talk to these assholes.";
		// Empty list, so node 10 ends the exchange.
		List<DialogueLink> emilia8DialogueLinkList = new List<DialogueLink>{};
		DialogueNode emilia8Dialogue = new DialogueNode(10, emilia8DialogueText, false, emilia8DialogueLinkList, deSotoPortraitLocation, deSotoName, deSotoCameraHalfTileAdjustment, deSotoCameraWholeTileAdjustment);
		dialogueNodeList.Add(emilia8Dialogue);

		// Same overload and flags as the Elena Furey and first-mission scenes: camera position,
		// rotation, and two true flags.
		MissionDialogue inspectorMojaveEncounterDialogue = new MissionDialogue(dialogueNodeList, joeEncounterCameraPos, joeEncounterCameraRot, true, true);
		return inspectorMojaveEncounterDialogue;
	}
}
