/*
 * Builds three scripted conversations as MissionDialogue objects: a pre-combat scene against
 * church cultists, a pre-combat scene at a survivalist recruitment meeting, and a post-mission
 * scene after a failed rescue. Each method appends DialogueNode entries to a list and uses a
 * running nodeCount both as the new node's id and as the base for its forward links, so a link to
 * nodeCount + k targets the node appended k steps later. Team membership is checked per companion
 * with GetVigilanteWithPassedIDPositionInCurrentLevelTeam, and lines for a companion are added
 * only when that lookup is not -1. The two pre-combat methods first choose enemy speakers with
 * GetSpeakerPositions and then MoveSpeakersToStartOfCriminalContainerList before reading any
 * speaker data, so that call order matters. All three read shared state from gameDataScript: the
 * ally lists, the current level's criminal list and, through the lookups, the current team.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public partial class MissionDialogueDatabase : MonoBehaviour 
{
    /// <summary>
    /// Builds the cultist scene: chanting from two enemy speakers, an optional companion jab, two
    /// narration nodes, then a choice node offering Attack, a skill-gated bypass, and an explosive
    /// branch when Edgar is on the team. The gang number given to GetSpeakerPositions is read from
    /// criminalGangMembers[0], so the level's criminal list must have at least one entry.
    /// </summary>
    public MissionDialogue GetJanaMatthysPreCombat(int gangNoIn, CityMapTileScript cmtsIn)
    {
        List<DialogueNode> dialogueNodeList = new List<DialogueNode>();
                
        string protagonistPortraitLocation = "CharacterPortraits/ProtagonistPortrait";
        // Entry 0 of allAlliesContainerList supplies the protagonist's display name, and every
        // protagonist node in this method reuses it.
        string _protagonistName = gameDataScript.allAlliesContainerList[0].characterName;

        // criminalGangMembers refers to the same list object as
        // gameDataScript.currentLevelCriminalContainerList, so the later direct reads through
        // gameDataScript see whatever the reorder call leaves in that list.
        List<CharacterContainer> criminalGangMembers = gameDataScript.currentLevelCriminalContainerList;
        // The positions of our vigilantes in the current team. We need to know who's here.
        int let = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        // Each lookup yields an index into currentLevelAllyList or -1; the optional blocks below
        // test for -1 before indexing, so an absent companion adds no node and cannot cause an
        // out-of-range read.
        int naresh = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int edgar = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int sword = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int bobo = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int boss = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);
        
        List<int> requestedSpeakersExistingCrimStartOfList = new List<int>() { 3, 0 }; // Church LT = 3, JanaMatthys = 0
        List<int> requestedSpeakersMustExistCrimStartOfList
            = new List<int>() { 1, -1 }; // Some kind of member
        // The returned list is indexed at [0] and [1] below, so this scene needs
        // GetSpeakerPositions to yield at least two positions.
        List<int> speakerPositionsBeforeReorder = GetSpeakerPositions(criminalGangMembers[0].gangNo, criminalGangMembers, requestedSpeakersExistingCrimStartOfList
            , requestedSpeakersMustExistCrimStartOfList, cmtsIn, false);

        // The positions list is replaced with the reorder call's result, and every speaker field
        // below is read only after this line, so names and portraits come from the post-reorder
        // slots.
        speakerPositionsBeforeReorder = MoveSpeakersToStartOfCriminalContainerList(speakerPositionsBeforeReorder, criminalGangMembers);

        // Speaker 0's name comes from the criminal container at position0, but the portrait is a
        // fixed church lieutenant image rather than the container's own portraitLocation.
        int position0 = speakerPositionsBeforeReorder[0];
        int criminalID0 = gameDataScript.currentLevelCriminalContainerList[speakerPositionsBeforeReorder[position0]].criminalID;
        int gender0 = gameDataScript.currentLevelCriminalContainerList[position0].gender;
        string nameSpeaker0 = gameDataScript.currentLevelCriminalContainerList[position0].characterName;
        string speakerPortraitLocation0 = "CharacterPortraits/ChurchPortraits/ChurchLieutenant1";
        string pronounSpeakerPossessiveUpper0 = Enums.personalPronounsUpper[position0];
        string pronounSpeakerPossessiveLower0 = Enums.possessivePronounsLower[position0];

        int position1 = speakerPositionsBeforeReorder[1];
        int criminalID1 = gameDataScript.currentLevelCriminalContainerList[speakerPositionsBeforeReorder[position1]].criminalID;
        string nameSpeaker1 = gameDataScript.currentLevelCriminalContainerList[position1].characterName;
        // Unlike speaker 0, speaker 1 shows the portrait stored in its own container, so it
        // matches whichever criminal was placed in that slot.
        string speakerPortraitLocation1 = gameDataScript.currentLevelCriminalContainerList[position1].portraitLocation;

        // Fixed scene position and Euler rotation for this map location, handed to the
        // MissionDialogue constructor at the end.
        Vector3 _startingPosition = new Vector3(6.77f, 9.0f, -23.1f);
        Vector3 _startingRotation = new Vector3(45f, 135f, 0f);

        Debug.Log("MissionDialogueDatabase.JanaMatthya. Number of enemies in current level list: "
            + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requestedSpeakersExistingCrimStartOfList.Count);
        // nodeCount is read for the new node's id and its nodeCount + 1 link before being
        // incremented, so each link targets the next node actually appended; skipped optional
        // nodes reserve no ids.
        int nodeCount = 0;

        {
            string nodeText = "We must save the heretics' souls. We must cleanse them with holy fire. We are here, we have the means, and we have the will.";
            dialogueNodeList.Add(new DialogueNode(nodeCount, nodeText, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , speakerPortraitLocation0, nameSpeaker0, 1, 1, -1));
            nodeCount++;
        }

        {
            string nodeText = "Cleanse the heretic! Deliver us from sanity!";
            dialogueNodeList.Add(new DialogueNode(nodeCount, nodeText, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , speakerPortraitLocation0, nameSpeaker0, 1, 1, -1));
            nodeCount++;        
        }

        {
            string nodeText = "Cleanse the heretic! Deliver us from sanity!";
            dialogueNodeList.Add(new DialogueNode(nodeCount, nodeText, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , speakerPortraitLocation1, nameSpeaker1, 1, 1, -1));
            nodeCount++;        
        }

        // Optional line: when sword is -1 this node is skipped, and the previous chant's nodeCount
        // + 1 link falls onto the first narration node instead.
        if (sword != -1)
        {
            string nodeText = "I'll deliver you from more than sanity.";
            // Companion portraits are located by appending the character's name to the
            // CharacterPortraits folder, so the portrait asset must be named after the character.
            dialogueNodeList.Add(new DialogueNode(nodeCount, nodeText, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , "CharacterPortraits/" + gameDataScript.currentLevelAllyList[sword].characterName, gameDataScript.currentLevelAllyList[sword].characterName, 0, -1, -1));
            nodeCount++;        
        }

        {
            string nodeText = "<color=cyan>[Makes no sense. The churchers are all about high volume, low yield crime, presumably in the hope the RCPD will focus on more high profile operations by the survivalists and the mob. Yet, here they are preparing to fire-bomb a neighbourhood. Has to be something else going on.]</color>";
            DialogueNode dn = new DialogueNode(nodeCount, nodeText, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , protagonistPortraitLocation, _protagonistName, 0, -1, -1);
            dialogueNodeList.Add(dn);
            nodeCount++;     
        }

        {
            string nodeText = "<color=cyan>[The cultists begin unloading boxes of incendiaries from their vans. Have to put a stop to this.]</color>";
            DialogueNode dn = new DialogueNode(nodeCount, nodeText, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , protagonistPortraitLocation, _protagonistName, 0, -1, -1);
            dialogueNodeList.Add(dn);
            nodeCount++;     
        }

        {
            string nodeText = ""; // empty text means we open our fight window and give the player options for what do.
            // Trace: with sword present the choice node gets id 6, so the bypass link targets 7
            // and the Edgar link 8; without sword these become 5, 6 and 7. The Attack link's
            // target of -1 matches no node id built here.
            List<DialogueLink> choiceLinks = new List<DialogueLink>() { new DialogueLink(-1, "Attack"), 
                    new DialogueLink(nodeCount + 1, "[Bypass] Secure a better position"
                    , new DialogueAdvantageRequisite(1, 3, GetDialogueSkillCheckValue(3, 1), 1)) };

            // Only the link is conditional; the Edgar narration node further down is appended
            // either way, which keeps it at choice id + 2 as this link expects.
            if (edgar != -1)
            {
                // This requisite uses a literal value where the bypass option uses
                // GetDialogueSkillCheckValue.
                choiceLinks.Add(new DialogueLink(nodeCount + 2, "[Edgar] Toss an explosive at the incendiaries"
                    , new DialogueAdvantageRequisite(4, 0, 4, 1)));
            }

            // The true flag together with the empty text marks this as the choice node that offers
            // choiceLinks as buttons.
            DialogueNode nextNode = new DialogueNode(nodeCount, nodeText, true, choiceLinks
                , protagonistPortraitLocation, _protagonistName, 0, -1, -1);

            dialogueNodeList.Add(nextNode);
            nodeCount++;

            List<DialogueEffect> localDialogueEffectList;
            DialogueEffect localDialogueEffect;
            localDialogueEffectList = new List<DialogueEffect>();
            // The bypass node carries this effect; it is applied through the DialogueEffect list
            // overload of the node constructor.
            localDialogueEffect = new DialogueEffect(2, 2);
            localDialogueEffectList.Add(localDialogueEffect);

            string nodeText0 = "<color=cyan>[You quickly sneak into a better position.]</color>";
            // The bypass node has no outgoing links, so this path of the conversation stops here.
            DialogueNode nextNode0 = new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>(), protagonistPortraitLocation, _protagonistName, 0, -1, localDialogueEffectList, -1);
            dialogueNodeList.Add(nextNode0);
            nodeCount++;   
        }

        
        {
            // The Edgar branch passes a list of Vector2 pairs to a DialogueNode overload instead
            // of an effect list.
            List<Vector2> lightInfoToChange = new List<Vector2>();
            lightInfoToChange.Add(new Vector2(0, 3));
            lightInfoToChange.Add(new Vector2(1, 3));
            string nodeText0 = "<color=cyan>[Edgar pulls out an IED, and before you can stop him, flings it at the stacked boxes of incendiaries. The chain of explosions is apocalyptic. Churchers run around aflame, screaming.]</color>";
            DialogueNode nextNode0 = new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1)}
                , protagonistPortraitLocation, _protagonistName, 0, -1, lightInfoToChange,-1);
            dialogueNodeList.Add(nextNode0);
            nodeCount++;     
        }

        // The reaction chain after the explosion is reached only through the Edgar choice, which
        // is offered only when edgar is not -1, so Edgar's closing node, which has no links, is
        // always present to end the chain. Let and bobo slot in before it when on the team.
        if (let != -1)
        {
            string nodeText0 = "The scene's not entirely devoid of irony.";
            dialogueNodeList.Add(new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , "CharacterPortraits/" + gameDataScript.currentLevelAllyList[let].characterName, gameDataScript.currentLevelAllyList[let].characterName, 0, -1, -1));
            nodeCount++;        
        }

        if (bobo != -1)
        {
            string nodeText0 = "Burning the Gordian knot.";
            dialogueNodeList.Add(new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , "CharacterPortraits/" + gameDataScript.currentLevelAllyList[bobo].characterName, gameDataScript.currentLevelAllyList[bobo].characterName, 0, -1, -1));
            nodeCount++;        
        }

        if (edgar != -1)
        {
            string nodeText0 = "<color=cyan>[The Lord of Flame stands, fixedly watching burning churchers flee from the roaring flames.]</color>\n\nCool.";
            // Empty link list: this is the last node of the Edgar branch.
            dialogueNodeList.Add(new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>()
                , "CharacterPortraits/" + gameDataScript.currentLevelAllyList[edgar].characterName, gameDataScript.currentLevelAllyList[edgar].characterName, 0, -1, -1));
            nodeCount++;        
        }

        // The node list is handed over in append order, so list index and node id coincide for
        // every node.
        MissionDialogue mission = new MissionDialogue(dialogueNodeList, _startingPosition, _startingRotation, true, true, false, true, -1, -1);

        return mission;
    }

    /// <summary>
    /// Builds the recruitment-meeting scene: the player either attacks at once or poses as an
    /// attendee, then faces two decision points, and the second one offers a Presence challenge
    /// that opens a duel menu generated from the current team. Every node before the duel menu is
    /// appended unconditionally, so ids 0 to 15 are fixed regardless of team composition.
    /// </summary>
    public MissionDialogue GetArnanTatePreCombat(int gangNoIn, CityMapTileScript cmtsIn)
    {
        List<DialogueNode> dialogueNodeList = new List<DialogueNode>();
                
        string protagonistPortraitLocation = "CharacterPortraits/ProtagonistPortrait";
        // Entry 0 of allAlliesContainerList supplies the protagonist name shown on every
        // protagonist node here.
        string _protagonistName = gameDataScript.allAlliesContainerList[0].characterName;

        List<CharacterContainer> criminalGangMembers = gameDataScript.currentLevelCriminalContainerList;
        // The positions of our vigilantes in the current team. We need to know who's here.
        int let = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        int naresh = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int edgar = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int sword = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int bobo = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int boss = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        // Only one speaker is requested, and the positions list is indexed only at [0] below.
        List<int> requestedSpeakersExistingCrimStartOfList = new List<int>() { 4 }; // Survivalist LT 1 = 4
        List<int> requestedSpeakersMustExistCrimStartOfList
            = new List<int>() { 0 }; // Some kind of member
        // The gang number is read from the first criminal in the list, so the list must be
        // non-empty.
        List<int> speakerPositionsBeforeReorder = GetSpeakerPositions(criminalGangMembers[0].gangNo, criminalGangMembers, requestedSpeakersExistingCrimStartOfList
            , requestedSpeakersMustExistCrimStartOfList, cmtsIn, false);

        // Speaker data is read only after the reorder, so position0 and criminalID0 refer to the
        // post-reorder slot.
        speakerPositionsBeforeReorder = MoveSpeakersToStartOfCriminalContainerList(speakerPositionsBeforeReorder, criminalGangMembers);

        // position0 is later reused as the target argument of the firearms effect, and criminalID0
        // is used as the opponent in every duel effect, so both must refer to the same criminal as
        // nameSpeaker0.
        int position0 = speakerPositionsBeforeReorder[0];
        int criminalID0 = gameDataScript.currentLevelCriminalContainerList[speakerPositionsBeforeReorder[position0]].criminalID;
        int gender0 = gameDataScript.currentLevelCriminalContainerList[position0].gender;
        string nameSpeaker0 = gameDataScript.currentLevelCriminalContainerList[position0].characterName;
        string speakerPortraitLocation0 = "CharacterPortraits/SurvivalistPortraits/SurvivalistLieutenant1";
        string pronounSpeakerPossessiveUpper0 = Enums.personalPronounsUpper[position0];
        string pronounSpeakerPossessiveLower0 = Enums.possessivePronounsLower[position0];

        // Fixed scene position and Euler rotation for this meeting location.
        Vector3 _startingPosition = new Vector3(46.8f, 9.0f, -26.1f);
        Vector3 _startingRotation = new Vector3(45f, 270f, 0f);

        Debug.Log("MissionDialogueDatabase.TalGrevioux. Number of enemies in current level list: "
            + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requestedSpeakersExistingCrimStartOfList.Count);
        // Id map for the fixed part: 0 intro, 1 first choice, 2 infiltration, 3 approach, 4 second
        // choice, 5 to 7 its outcomes, 8 and 9 Tate's speech, 10 third choice, 11 to 13 its
        // outcomes, 14 Tate's reply, 15 duel menu, then one duel node per ally.
        int nodeCount = 0;

        {
            string nodeText = "<color=cyan>[Caught word of Arnan Tate running a survivalist recruitment drive. He's Elias Rooke's right hand man. A charismatic speaker with special forces training. Dangerous in more ways than one. There's a heavy survivalist presence at the meeting, but it looks like anyone can attend.]</color>";
            DialogueNode nextNode = new DialogueNode(nodeCount, nodeText, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , protagonistPortraitLocation, _protagonistName, 0, -1, -1);
            dialogueNodeList.Add(nextNode);
            nodeCount++;
        }

        {
            string nodeText = ""; // empty text means we open our fight window and give the player options for what do.
            // Node 1: Attack targets -1, which matches no node id here, while pretending to attend
            // continues to node 2.
            DialogueNode nextNode = new DialogueNode(nodeCount, nodeText, true
                , new List<DialogueLink>() { new DialogueLink(-1, "Attack"), new DialogueLink(nodeCount + 1, "Pretend you're attending") }
                , protagonistPortraitLocation, _protagonistName, 0, -1, -1);
            dialogueNodeList.Add(nextNode);
            nodeCount++;

            List<DialogueEffect> localDialogueEffectList;
            DialogueEffect localDialogueEffect;
            localDialogueEffectList = new List<DialogueEffect>();
            // The infiltration node carries this single effect and links on to node 3.
            localDialogueEffect = new DialogueEffect(21, -1);
            localDialogueEffectList.Add(localDialogueEffect);

            string nodeText0 = "<color=cyan>[You peel the mask up, doubling it back on itself so it looks like a beanie, put on your best 'eager, looking for a new direction' face and walk past the armed survivalists. They barely give you a second glance. You're cattle to them.]</color>";
            DialogueNode nextNode0 = new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , protagonistPortraitLocation, _protagonistName, 0, -1, localDialogueEffectList, -1);
            dialogueNodeList.Add(nextNode0);
            nodeCount++;   
        }

        {
            string nodeText0 = "<color=cyan>[You catch sight of Tate and stop near a bench. Better to keep some distance and cover between you and the bulk of the enemy force.]</color>";
            DialogueNode nextNode0 = new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , protagonistPortraitLocation, _protagonistName, 0, -1, -1);
            dialogueNodeList.Add(nextNode0);
            nodeCount++;     
        }

        {
            string nodeText = ""; // empty text means we open our fight window and give the player options for what do.
            // Node 4 choices: surprise attack to node 5, the Firearms shot to node 6 behind a
            // skill requisite, and Wait to node 7, so these links depend on nodes 5, 6 and 7 being
            // appended in exactly that order.
            DialogueNode nextNode = new DialogueNode(nodeCount, nodeText, true
                , new List<DialogueLink>() { 
                    new DialogueLink(nodeCount + 1, "Launch a surprise attack"), 
                    new DialogueLink(nodeCount + 2, "[Firearms] Take a shot at Tate"
                    , new DialogueAdvantageRequisite(1, 1, GetDialogueSkillCheckValue(1, 2), 1)),
                    new DialogueLink(nodeCount + 3, "Wait")
                }
                , protagonistPortraitLocation, _protagonistName, 0, -1, -1);
            dialogueNodeList.Add(nextNode);
            nodeCount++;

            List<DialogueEffect> localDialogueEffectList;
            DialogueEffect localDialogueEffect;
            localDialogueEffectList = new List<DialogueEffect>();
            // Node 5 carries only this effect and has an empty link list, so the surprise-attack
            // path stops there.
            localDialogueEffect = new DialogueEffect(true, false, 0, 0, -1);
            localDialogueEffectList.Add(localDialogueEffect);

            string nodeText0 = "<color=cyan>[Your sudden attack catches the survivalists off guard. Won't take them long to recover. Need to do something with the initiative.]</color>";
            DialogueNode nextNode0 = new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { }, protagonistPortraitLocation, _protagonistName, 0, -1, localDialogueEffectList, -1);
            dialogueNodeList.Add(nextNode0);
            nodeCount++;     
        }

        {
            List<DialogueEffect> localDialogueEffectList;
            DialogueEffect localDialogueEffect;
            DialogueEffect localDialogueEffect0;
            localDialogueEffectList = new List<DialogueEffect>();
            // Two effects on the shot: the first receives position0, Tate's slot after the
            // reorder; the second uses a literal in that same argument position.
            localDialogueEffect = new DialogueEffect(true, true, 1, 20, position0);
            localDialogueEffect0 = new DialogueEffect(true, false, 0, 0, 3);
            localDialogueEffectList.Add(localDialogueEffect);
            localDialogueEffectList.Add(localDialogueEffect0);
            string nodeText0 = "<color=cyan>[Pull the mask down over your face. Gun out. You line up the shot, squeeze the trigger. Tate's armour absorbs a good part of the impact, but you guess that several of his ribs have been fractured by the rest of it. Unlikely to slow him down much.  The other survivalists are off balance, but it won't take them long to recover.]</color>";
            DialogueNode nextNode0 = new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { }, protagonistPortraitLocation, _protagonistName, 0, -1, localDialogueEffectList, -1);
            dialogueNodeList.Add(nextNode0);
            nodeCount++;     
        }

        {
            List<DialogueEffect> localDialogueEffectList;
            DialogueEffect localDialogueEffect;
            DialogueEffect localDialogueEffect0;
            localDialogueEffectList = new List<DialogueEffect>();
            // The Wait path (node 7) applies two effects and, unlike nodes 5 and 6, links on to
            // node 8, so the conversation continues.
            localDialogueEffect = new DialogueEffect(23, -1);
            localDialogueEffect0 = new DialogueEffect(16, -1);
            localDialogueEffectList.Add(localDialogueEffect);
            localDialogueEffectList.Add(localDialogueEffect0);

            string nodeText0 = "<color=cyan>[Civilians in survivalist fatigues drift in. The mood of the newcomers is excited, upbeat. Could be attending a football game. Most aren't armed, and none of them look like hard-hitters. When it comes time for your demonstration on the occupational hazards of survivalist membership, the majority will run.]</color>";
            DialogueNode nextNode0 = new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , protagonistPortraitLocation, _protagonistName, 0, -1, localDialogueEffectList, -1);
            dialogueNodeList.Add(nextNode0);
            nodeCount++;     
        }

        {
            string nodeText0 = "<color=cyan>[The chatter stops when the hulking figure of Tate steps forward. He focuses the assembly's attention with a pause. Launches into a passionate tirade about the collapse of human society. Drugs, politicians and lawyers dragging good people down and destroying their soul in the name of progress. He almost manages to make it seem reasonable. Almost.]</color>";
            // Tate's speech nodes use the fixed survivalist lieutenant portrait with the name read
            // from position0.
            dialogueNodeList.Add(new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , speakerPortraitLocation0, nameSpeaker0, 1, 1, -1));
            nodeCount++;        
        }

        {
            string nodeText0 = "<color=cyan>[Tate talks about the need for people of honour and responsibility to stand up against the rising tide of filth and corruption. Talks about the need for people to develop their strength, as the survivalists have done, in order to bring down a corrupt civilization, so it can be replaced with something new.]</color>";
            dialogueNodeList.Add(new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , speakerPortraitLocation0, nameSpeaker0, 1, 1, -1));
            nodeCount++;        
        }

        {
            string nodeText = ""; // empty text means we open our fight window and give the player options for what do.
            // Node 10 offers the same surprise and firearms options as node 4 plus a Presence duel
            // challenge, targeting nodes 11, 12 and 13 in that order.
            DialogueNode nextNode = new DialogueNode(nodeCount, nodeText, true
                , new List<DialogueLink>() { 
                new DialogueLink(nodeCount + 1, "Launch a surprise attack"), 
                new DialogueLink(nodeCount + 2, "[Firearms] Take a shot at Tate"
                    , new DialogueAdvantageRequisite(1, 1, GetDialogueSkillCheckValue(1, 2), 1) ),
                new DialogueLink(nodeCount + 3, "[Presence] Challenge Tate to a duel"
                ,new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 1), 1)) }
                , protagonistPortraitLocation, _protagonistName, 0, -1, -1);
            dialogueNodeList.Add(nextNode);
            nodeCount++;
        }

        // Declared outside the blocks so the effect built with node 11 can also be added to the
        // effect lists of nodes 12 and 14; definite assignment holds because the node 11 block
        // always runs first.
        DialogueEffect saveIndispensableCriminalEffect;

        {
            List<DialogueEffect> localDialogueEffectList;
            DialogueEffect localDialogueEffect;
            localDialogueEffectList = new List<DialogueEffect>();
            // Node 11 mirrors node 5's surprise effect and additionally carries the shared effect
            // built on the next line.
            localDialogueEffect = new DialogueEffect(true, false, 0, 0, -1);
            saveIndispensableCriminalEffect = new DialogueEffect(31, -1);
            localDialogueEffectList.Add(localDialogueEffect);
            localDialogueEffectList.Add(saveIndispensableCriminalEffect);

            string nodeText0 = "<color=cyan>[Your sudden attack catches the survivalists off guard. Won't take them long to recover. Need to do something with the initiative.]</color>";
            DialogueNode nextNode0 = new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>()
                , protagonistPortraitLocation, _protagonistName, 0, -1, localDialogueEffectList, -1);
            dialogueNodeList.Add(nextNode0);
            nodeCount++;     
        }

        {
            List<DialogueEffect> localDialogueEffectList;
            DialogueEffect localDialogueEffect;
            DialogueEffect localDialogueEffect0;
            localDialogueEffectList = new List<DialogueEffect>();
            // Node 12 repeats node 6's two effects and adds the shared effect, so both firearms
            // outcomes apply the same damage arguments.
            localDialogueEffect = new DialogueEffect(true, true, 1, 20, position0);
            localDialogueEffect0 = new DialogueEffect(true, false, 0, 0, 3);
            localDialogueEffectList.Add(localDialogueEffect);
            localDialogueEffectList.Add(localDialogueEffect0);
            localDialogueEffectList.Add(saveIndispensableCriminalEffect);

            string nodeText0 = "<color=cyan>[Pull the mask down over your face. Gun out. You line up the shot, squeeze the trigger. Tate's armour absorbs a good part of the impact, but you guess that several of his ribs have been fractured by the rest of it. Unlikely to slow him down much.  The other survivalists are off balance, but it won't take them long to recover.]</color>";
            DialogueNode nextNode0 = new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { }, protagonistPortraitLocation, _protagonistName, 0, -1, localDialogueEffectList, -1);
            dialogueNodeList.Add(nextNode0);
            nodeCount++;     
        }

        {
            // Node 13 is the protagonist's challenge and leads straight to Tate's reply at node
            // 14.
            string nodeText0 = "<color=cyan>[You pull down your mask, step forward.]</color>\n\nYou claim great strength, Tate. I've taken out dozens of your men. I don't see strength. I see rabid jackals tearing at something they could never create.";
            dialogueNodeList.Add(new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , protagonistPortraitLocation, _protagonistName, 0, -1, -1));
            nodeCount++;        
        }

        {
            List<DialogueEffect> localDialogueEffectList;
            localDialogueEffectList = new List<DialogueEffect>();
            // Node 14 also carries the shared effect, so each of the three outcomes of node 10
            // attaches it.
            localDialogueEffectList.Add(saveIndispensableCriminalEffect);

            string nodeText0 = "<color=cyan>[Tate's eyes fall on you. The tourists begin to disperse.]</color>\n\nIf it's a display of survivalist prowess you're after, I can facilitate that. Primal combat, conflict in its purest form. Who wants to die?";
            DialogueNode dn = new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1)}
                , speakerPortraitLocation0, nameSpeaker0, 1, 1, localDialogueEffectList, -1);
            dialogueNodeList.Add(dn);
            nodeCount++;            
        }

        {
            string nodeText = ""; // empty text means we open our normal dialogue menu
            List<DialogueLink> challengerLinks = new List<DialogueLink>();
            // One link per ally: ally i targets node 16 + i, matching the append order of the duel
            // nodes below. Example with three allies: the menu at node 15 links to 16, 17 and 18.
            for (int i = 0; i < gameDataScript.currentLevelAllyList.Count; i++)
            {
                // Each menu button is labelled with the ally's character name.
                challengerLinks.Add(new DialogueLink(nodeCount + 1 + i, gameDataScript.currentLevelAllyList[i].characterName));
            }
            DialogueNode firstChallengeTateMenu = new DialogueNode(nodeCount, nodeText, true, challengerLinks, protagonistPortraitLocation, _protagonistName, 0, -1, -1);
            dialogueNodeList.Add(firstChallengeTateMenu);
            nodeCount++;
        }
        // Boss chal
        {
            List<DialogueEffect> localDialogueEffectList;
            DialogueEffect localDialogueEffect;
            localDialogueEffectList = new List<DialogueEffect>();
            // Ally 0's duel node uses the protagonist portrait and name while taking contractorID
            // from currentLevelAllyList[0], so this pairing relies on that list starting with the
            // protagonist. Every duel effect passes the challenger's contractorID and criminalID0.
            localDialogueEffect = new DialogueEffect(30, gameDataScript.currentLevelAllyList[0].contractorID, criminalID0);
            localDialogueEffectList.Add(localDialogueEffect);

            string nodeText0 = "You and me, Tate.";
            DialogueNode dn = new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>(), protagonistPortraitLocation, _protagonistName, 0, -1, localDialogueEffectList, -1);
            dialogueNodeList.Add(dn);
            nodeCount++;
        }
        // Other members chal
        for (int i = 1; i < gameDataScript.currentLevelAllyList.Count; i++)
        {
            // The loop starts at 1 because ally 0 was handled above; each pass appends node 16 + i
            // in the same order as the menu links, so reordering either side breaks the pairing.
            // With one ally the loop adds nothing.
            List<DialogueEffect> localDialogueEffectList;
            DialogueEffect localDialogueEffect;
            localDialogueEffectList = new List<DialogueEffect>();
            localDialogueEffect = new DialogueEffect(30, gameDataScript.currentLevelAllyList[i].contractorID, criminalID0);
            localDialogueEffectList.Add(localDialogueEffect);

            // The challenger's name is inserted into the narration, so each duel node names the
            // ally who steps forward.
            string nodeText0 = "<color=cyan>[" + gameDataScript.currentLevelAllyList[i].characterName + " steps forward.]</color>\n\nYou and me, Tate.";
            dialogueNodeList.Add(new DialogueNode(nodeCount, nodeText0, false, new List<DialogueLink>()
                , "CharacterPortraits/" + gameDataScript.currentLevelAllyList[i].characterName, gameDataScript.currentLevelAllyList[i].characterName, 0, 1, localDialogueEffectList, -1));
            nodeCount++;            
        }

        // The duel nodes have no outgoing links, so picking a challenger ends the conversation on
        // that node with its duel effect.
        MissionDialogue mission = new MissionDialogue(dialogueNodeList, _startingPosition, _startingRotation, true, true, false, true, -1, -1);

        return mission;
    }

    /// <summary>
    /// Builds the scene after the failed rescue: the protagonist's discovery, up to three optional
    /// companion reactions, and a closing node. Unlike the pre-combat methods it neither selects
    /// speakers nor reorders the criminal list.
    /// </summary>
    public MissionDialogue GetMeltDownFailPostMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {
        List<DialogueNode> dialogueNodeList = new List<DialogueNode>();

        string protagonistPortraitLocation = "CharacterPortraits/ProtagonistPortrait";
        // Entry 0 of allAlliesContainerList supplies the protagonist name for the first and last
        // nodes.
        string _protagonistName = gameDataScript.allAlliesContainerList[0].characterName;

        string portraitLocation0 = "CharacterPortraits/Jack Thompson";
        string _name0 = "Jack Thompson";
        Vector3 _startingPosition = new Vector3(10.6f, 9.0f, -13.4f);
        Vector3 _startingRotation = new Vector3(45f, 90f, 0f);

        // The positions of our vigilantes in the current team. We need to know who's here.
        int let = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        // Each lookup yields an index into currentLevelAllyList or -1; only naresh, sword and let
        // are tested below.
        int naresh = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int edgar = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int sword = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int bobo = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int boss = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        // No node here is a choice node, so the conversation is a single chain whose length
        // depends on who is on the team.
        int nodeCount = 0;

        {
            string nodeText = "<color=cyan>[You rush to the motionless restaurant proprietor. Multiple gun-shot wounds have caused enormous trauma. There's no pulse.]</color>";
            // The first node links to nodeCount + 1, which is whichever reaction comes next or, if
            // none applies, the closing node.
            dialogueNodeList.Add(new DialogueNode(nodeCount, nodeText, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1)}
                , protagonistPortraitLocation, _protagonistName, 0, -1, -1));
            nodeCount++;
        }

        // Each optional reaction links to nodeCount + 1 at the time it is built, so the chain
        // stays contiguous for any team. Example: only let present gives 0, then 1 (let), then 2
        // (leave); all three present gives 0, 1, 2, 3, then 4.
        if (naresh != -1)
        {
            string nodeText = "<color=cyan>[You place a call to emergency services, while De Soto performs emergency CPR. Two minutes later, the ambulance hasn't arrived. De Soto stops. Her shoulders slump. She stands, and walks away, without saying a word.]</color>";
            DialogueNode nextNode = new DialogueNode(nodeCount, nodeText, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , "CharacterPortraits/" + gameDataScript.currentLevelAllyList[naresh].characterName, gameDataScript.currentLevelAllyList[naresh].characterName, 0, -1, -1);
            dialogueNodeList.Add(nextNode);
            nodeCount++;
        }

        if (sword != -1)
        {
            string nodeText = "Damnit. If only we'd pushed more aggressively.";
            DialogueNode nextNode = new DialogueNode(nodeCount, nodeText, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , "CharacterPortraits/" + gameDataScript.currentLevelAllyList[sword].characterName, gameDataScript.currentLevelAllyList[sword].characterName, 0, -1, -1);
            dialogueNodeList.Add(nextNode);
            nodeCount++;
        }

        if (let != -1)
        {
            // The line about Jack Thompson is fixed text in the narration; this node's portrait
            // and name still come from the let ally's container.
            string nodeText = "<color=cyan>[Case looks down at Jack Thompson.]</color>\n\nMaybe we should have stayed out of this one. ";
            DialogueNode nextNode = new DialogueNode(nodeCount, nodeText, false, new List<DialogueLink>() { new DialogueLink(nodeCount + 1) }
                , "CharacterPortraits/" + gameDataScript.currentLevelAllyList[let].characterName, gameDataScript.currentLevelAllyList[let].characterName, 0, -1, -1);
            dialogueNodeList.Add(nextNode);
            nodeCount++;
        }
            
        // Leave
        {
            // The closing node is always appended last and has no links, so every path through
            // this chain ends here.
            string nodeText = "<color=cyan>[Nothing more you can do here.]</color>";
            DialogueNode nextNode = new DialogueNode(nodeCount, nodeText, false, new List<DialogueLink>()
                , protagonistPortraitLocation, _protagonistName, 0, -1, -1);
            dialogueNodeList.Add(nextNode);
            nodeCount++;
        }

        // This MissionDialogue constructor takes no position or rotation, unlike the one used by
        // the two pre-combat scenes.
        MissionDialogue mission = new MissionDialogue(dialogueNodeList, true, false, true, true, -1, -1);
        return mission;
    }
}
