/*
 * Builds four scripted mission conversations as lists of DialogueNode objects, each wrapped in a
 * MissionDialogue with a fixed view position and rotation. Every method reads the shared
 * gameDataScript lists and picks which criminal entries speak, either through
 * GetCriminalSpeakerIds or through GetSpeakerPositions followed by
 * MoveSpeakersToStartOfCriminalContainerList. It then appends nodes whose DialogueLink targets
 * chain one line to the next. Choice nodes attach a skill-check requisite to one option, and some
 * nodes carry DialogueEffect lists. The current level's criminal list must already be filled
 * before any of these methods runs, because each one indexes into it directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class MissionDialogueDatabase : MonoBehaviour {

	//Breakin article

    public MissionDialogue GetBreakInDialogue1(int gangNoIn, CityMapTileScript cmtsIn){

        
        // Nodes are appended in order, and nodeId is incremented right after each add. Every link
        // built as nodeId+1 therefore points at the node added immediately after it, and inserting
        // a node anywhere shifts all later ids with it.
        List<DialogueNode> dialogue = new List<DialogueNode>();

        // The protagonist's portrait path is a fixed resource path, while the name comes from the
        // first ally entry. These two are used for narration and for the player's choice node.
        string speakerPortrait = "CharacterPortraits/ProtagonistPortrait";
        string speakerName = gameDataScript.allAlliesContainerList[0].characterName;
        List<CharacterContainer> currentLevelCriminalContainerList = gameDataScript.currentLevelCriminalContainerList;
        // posIn and eulerAnglesIn are not used by any node; they are passed unchanged to the
        // MissionDialogue constructor at the end of the method.
        Vector3 posIn = new Vector3(1,9,-21);
        Vector3 eulerAnglesIn = new Vector3(45, 90, 0);

        Debug.Log("MissionDialogueDatabase.GetBreakInDialogue1. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList);

        // Two criminal speakers are requested. Entry 0 of the result voices the lines complaining
        // about the tools, and entry 1 voices the lines about forgetting them. Both values are
        // used as indexes into currentLevelCriminalContainerList, so they must fall within that
        // list.
        List<int> speakerContainerIds = GetCriminalSpeakerIds(2);

        int nodeId = 0;

        int speaker1Gender = gameDataScript.currentLevelCriminalContainerList[speakerContainerIds[0]].gender;
        int speaker2Gender = gameDataScript.currentLevelCriminalContainerList[speakerContainerIds[1]].gender;

        // Only the first speaker's name is kept, because it is spliced into the narration of node
        // 2.
        string speaker1Name = gameDataScript.currentLevelCriminalContainerList[speakerContainerIds[0]].characterName;

        //********** NODE 0 **********

        string s0_text0 = "You said you was going to bring the tools.";
        List<DialogueLink> linkList0_0 = new List<DialogueLink>();
        // While node 0 is built, nodeId is 0, so this link targets 1, the reply added next.
        linkList0_0.Add(new DialogueLink(nodeId+1));
        // Criminal lines pass the container's portraitLocation and characterName, speaker type 1,
        // and the container index. This ties the node to that character's entry in the level list.
        dialogue.Add(new DialogueNode(nodeId, s0_text0, false, linkList0_0, currentLevelCriminalContainerList[speakerContainerIds[0]].portraitLocation, currentLevelCriminalContainerList[speakerContainerIds[0]].characterName, 1, speakerContainerIds[0], -1));
        nodeId++;

        //********** NODE 1 **********
        string s1_text0 = "So, I forgot them. These things happen.";
        List<DialogueLink> linkList1_0 = new List<DialogueLink>();
        linkList1_0.Add(new DialogueLink(nodeId+1));
        // This is the same pattern as node 0, but it reads entry 1 of speakerContainerIds, so the
        // two criminals alternate lines through node 4.
        dialogue.Add(new DialogueNode(nodeId, s1_text0, false, linkList1_0, currentLevelCriminalContainerList[speakerContainerIds[1]].portraitLocation, currentLevelCriminalContainerList[speakerContainerIds[1]].characterName, 1, speakerContainerIds[1], -1));
        nodeId++;

        //********** NODE 2 **********
        string s2_text0 = "<color=cyan>[" + speaker1Name + " doesn't seem convinced that these things just happen. Starts up an edgy, hollywood crook routine.]</color>\n\n" +
            "And in the process, you leave us standing around like a bag of assholes. What are we supposed to do, wait for security to show up and ask them for a key?";
        List<DialogueLink> linkList2_0 = new List<DialogueLink>();
        linkList2_0.Add(new DialogueLink(nodeId+1));
        dialogue.Add(new DialogueNode(nodeId, s2_text0, false, linkList2_0, currentLevelCriminalContainerList[speakerContainerIds[0]].portraitLocation, currentLevelCriminalContainerList[speakerContainerIds[0]].characterName, 1, speakerContainerIds[0], -1));
        nodeId++;

        //********** NODE 3 **********
        string s3_text0 = "Relax. I got something better than the tools.";
        List<DialogueLink> linkList3_0 = new List<DialogueLink>();
        linkList3_0.Add(new DialogueLink(nodeId+1));
        dialogue.Add(new DialogueNode(nodeId, s3_text0, false, linkList3_0, currentLevelCriminalContainerList[speakerContainerIds[1]].portraitLocation, currentLevelCriminalContainerList[speakerContainerIds[1]].characterName, 1, speakerContainerIds[1], -1));
        nodeId++;

        //********** NODE 4 **********
        string s4_text0 = "Oh no. We ain't doing this again. No way. We're here to steal records from this here financial establishment. Low profile. Like the boss said. Now, tell me, on what grounds are you making this – how would you say – mental association between the concepts 'Low Profile' and 'Dynamite'?";
        List<DialogueLink> linkList4_0 = new List<DialogueLink>();
        linkList4_0.Add(new DialogueLink(nodeId+1));
        dialogue.Add(new DialogueNode(nodeId, s4_text0, false, linkList4_0, currentLevelCriminalContainerList[speakerContainerIds[0]].portraitLocation, currentLevelCriminalContainerList[speakerContainerIds[0]].characterName, 1, speakerContainerIds[0], -1));
        nodeId++;

        //********** NODE 5 **********
        string s5_text0 = string.Empty;
        string s5_text1 = "[Explosives] Suggest an alternative.";
        // For the skill-check option, GetDialogueSkillCheckValue computes the required value at
        // Medium difficulty, and the requisite is marked OneWayChoice.
        DialogueAdvantageRequisite s5_d1Requisite = new DialogueAdvantageRequisite(1, 2, GetDialogueSkillCheckValue(7, (int)SkillCheckDifficulty.Medium), (int)Enums.advantageRequisiteType.OneWayChoice);
        List<DialogueLink> linkList5_0 = new List<DialogueLink>();
        // Target -1 matches no node id built in this method, so taking '[Attack]' does not
        // continue into nodes 6 to 11.
        linkList5_0.Add(new DialogueLink(-1, "[Attack]"));
        // When this link is built, nodeId is still 5, so nodeId+1 gives 6, the thermite
        // suggestion. That suggestion is reachable only through this requisite-gated option.
        linkList5_0.Add(new DialogueLink(nodeId+1, s5_text1, s5_d1Requisite));
        // The third argument is true only here in this method, on the node that has empty text and
        // two labelled links. Speaker type and name come from the protagonist, and the container
        // index is -1 because no criminal entry speaks.
        dialogue.Add(new DialogueNode(nodeId, s5_text0, true, linkList5_0, speakerPortrait, speakerName, (int)Enums.dialogueSpeakers.Protagonist, -1, -1));
        nodeId++;

        //********** NODE 6 **********
        string s6_text0 = "You guys really ought to look into getting some thermite. All the fun and none of the noise. Goes down a treat, just like mama's bolognese.";
        List<DialogueLink> linkList6_0 = new List<DialogueLink>();
        linkList6_0.Add(new DialogueLink(nodeId+1));
        dialogue.Add(new DialogueNode(nodeId, s6_text0, false, linkList6_0, speakerPortrait, speakerName, (int)Enums.dialogueSpeakers.Protagonist, -1, -1));
        nodeId++;

        //********** NODE 7 **********
        string s7_text0 = "<color=cyan>[The mafiosi turn. They're off kilter, not thinking straight. You throw in your best Time Magazine cover page smile for good measure, even though they probably can't see it beneath the mask.]</color>";
        List<DialogueLink> linkList7_0 = new List<DialogueLink>();
        linkList7_0.Add(new DialogueLink(nodeId+1));
        // Node 7 is the only node in this method with an effect list. It uses the DialogueNode
        // overload that takes the effects before the final argument.
        List<DialogueEffect> eList = new List<DialogueEffect>();
        DialogueEffect de = new DialogueEffect(true, false, 0, 0, -1);
        eList.Add(de);
        // Apart from the effects, this node is built with the same arguments as node 6, so it
        // still shows the protagonist as the speaker.
        dialogue.Add(new DialogueNode(nodeId, s7_text0, false, linkList7_0, speakerPortrait, speakerName, (int)Enums.dialogueSpeakers.Protagonist, -1, eList, -1));
        nodeId++;

        //********** NODE 8 **********
        
        string s8_text0 = "Hey, thanks, that's a hell of an idea. Wonder why I didn't think of that?";
        List<DialogueLink> linkList8_0 = new List<DialogueLink>();
        linkList8_0.Add(new DialogueLink(nodeId+1));
        // From here to node 10, the two criminals alternate again, reusing the index pattern of
        // nodes 0 to 4.
        dialogue.Add(new DialogueNode(nodeId, s8_text0, false, linkList8_0, currentLevelCriminalContainerList[speakerContainerIds[1]].portraitLocation, currentLevelCriminalContainerList[speakerContainerIds[1]].characterName, 1, speakerContainerIds[1], -1));
        nodeId++;


        //********** NODE 9 **********
        string s9_text0 = "Why didn't you think of that? I'll tell you why you didn't think of that. Because you're dumber than a deep sea tube worm that's been lobotomised with a pair of rusty scissors. You're thicker than a stack...";
        List<DialogueLink> linkList9_0 = new List<DialogueLink>();
        linkList9_0.Add(new DialogueLink(nodeId+1));
        dialogue.Add(new DialogueNode(nodeId, s9_text0, false, linkList9_0, currentLevelCriminalContainerList[speakerContainerIds[0]].portraitLocation, currentLevelCriminalContainerList[speakerContainerIds[0]].characterName, 1, speakerContainerIds[0], -1));
        nodeId++;

        //********** NODE 10 **********
        
        string s10_text0 = "Lay off, pally. Getting me excited isn't going to do your health any favours.";
        List<DialogueLink> linkList10_0 = new List<DialogueLink>();
        linkList10_0.Add(new DialogueLink(nodeId+1));
        dialogue.Add(new DialogueNode(nodeId, s10_text0, false, linkList10_0, currentLevelCriminalContainerList[speakerContainerIds[1]].portraitLocation, currentLevelCriminalContainerList[speakerContainerIds[1]].characterName, 1, speakerContainerIds[1], -1));
        nodeId++;

        //********** NODE 11 **********
        string s11_text0 = "<color=cyan>[It seems like it might be heading somewhere, but the bickering isn't going to last long. Time to make your play.]</color>";
        // No links are added, so nothing follows node 11 in this graph. This is the end of the
        // path that went through the thermite option.
        List<DialogueLink> linkList11_0 = new List<DialogueLink>();
        dialogue.Add(new DialogueNode(nodeId, s11_text0, false, linkList11_0, speakerPortrait, speakerName, (int)Enums.dialogueSpeakers.Protagonist, -1, -1));
        nodeId++;
        

        //********** MISSION DIALOGUE **********
        MissionDialogue m = new MissionDialogue(dialogue, posIn, eulerAnglesIn, true, true, false, true, -1, -1);

        return m;
    }

    public MissionDialogue GetWolvesOfTheNightPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn){

        
        // Unlike the first method, node ids and link targets here are literal numbers 0 to 9.
        // Inserting a node means editing every later id and target by hand.
        List<DialogueNode> dialogue = new List<DialogueNode>();

        string speakerPortrait = "CharacterPortraits/ProtagonistPortrait";
        string speakerName = gameDataScript.allAlliesContainerList[0].characterName;
        List<CharacterContainer> currentLevelCriminalContainerList = gameDataScript.currentLevelCriminalContainerList;
        // Each list holds a single entry, which requests one speaker matching the Chaplain value,
        // with a height of -1.
        List<int> speakerGangNos = new List<int>{(int)Enums.dialogueSpeakers.Chaplain};
        List<int> speakerHeights = new List<int>{-1};

        // GetSpeakerPositions receives the gang number of criminal 0 and the map tile. Its result
        // is then replaced by the return value of MoveSpeakersToStartOfCriminalContainerList, and
        // only that second list is used to index the criminals.
        List<int> speakerPositions = GetSpeakerPositions(currentLevelCriminalContainerList[0].gangNo, currentLevelCriminalContainerList, speakerGangNos, speakerHeights, cmtsIn, false);
        speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, currentLevelCriminalContainerList);

        // speakerPosition is the chaplain's index in the criminal list. It picks the portrait and
        // name on the chaplain's lines and is the target of the damage effect in node 8.
        int speakerPosition = speakerPositions[0];

        // This gender value indexes every Enums pronoun and address array used below, so the
        // narration follows the chaplain. It must be a valid index into each of those arrays.
        int speakerGender = currentLevelCriminalContainerList[speakerPosition].gender;
        // The crowd's reply in node 6 is voiced by criminal entry 1, so the list needs at least
        // two entries. That entry may or may not be the chaplain after the reordering above.
        string mcName = currentLevelCriminalContainerList[1].characterName;
        string mcSpeakerPortrait = currentLevelCriminalContainerList[1].portraitLocation;

        Vector3 posIn = new Vector3(15.25f,9,-20.7f);
        Vector3 eulerAnglesIn = new Vector3(45, 180, 0);

        Debug.Log("MissionDialogueDatabase.WolvesOfTheNightPreDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList);

        //********** NODE 0 **********

        string s0_text0 = "<color=cyan>[A group of Churchers led by a hulking Chaplain are industriously burrowing into shipping crates. There are an awful lot of them.]</color>";
        List<DialogueLink> linkList0_0 = new List<DialogueLink>();
        linkList0_0.Add(new DialogueLink(1));
        // The opening narration is still attributed to the chaplain's container, so the chaplain's
        // portrait shows from the first node.
        dialogue.Add(new DialogueNode(0, s0_text0, false, linkList0_0, currentLevelCriminalContainerList[speakerPosition].portraitLocation, currentLevelCriminalContainerList[speakerPosition].characterName, 1, speakerPosition, -1));


        //********** NODE 1 **********
        string s1_text0 = "<color=cyan>[Suddenly, the Chaplain turns and looks directly at you, perhaps responding to some otherworldly decree. " + Enums.possessivePronounsUpper[speakerGender] + " eyes are a wilderness of fervor, hatred, and fear.]</color>\n\n" +
            "And so they come, my brothers and sisters, descending like wolves in the night. They come with their cruel minds and hearts set on ending our sacred work.";
        List<DialogueLink> linkList1_0 = new List<DialogueLink>();
        linkList1_0.Add(new DialogueLink(2));
        dialogue.Add(new DialogueNode(1, s1_text0, false, linkList1_0, currentLevelCriminalContainerList[speakerPosition].portraitLocation, currentLevelCriminalContainerList[speakerPosition].characterName, 1, speakerPosition, -1));

        //********** NODE 2 **********
        string s2_text0 = "It sorta looks like you're just stealing stuff from here.";

        List<DialogueLink> linkList2_0 = new List<DialogueLink>();
        linkList2_0.Add(new DialogueLink(3));
        dialogue.Add(new DialogueNode(2, s2_text0, false, linkList2_0, speakerPortrait, speakerName, (int)Enums.dialogueSpeakers.Protagonist, -1, -1));

        //********** NODE 3 **********
        string s3_text0 = "<color=cyan>[Pointed as your observation may be, the Chaplain appears not to notice. Or maybe " + Enums.personalPronounsLower[speakerGender] + " did; " + Enums.personalPronounsLower[speakerGender] + "'s coming across as the sort of person who's good at sweeping things under the rug.]</color>\n\n" +
            "Our Church has chosen us, and we have chosen our Church.";
        List<DialogueLink> linkList3_0 = new List<DialogueLink>();
        linkList3_0.Add(new DialogueLink(4));
        dialogue.Add(new DialogueNode(3, s3_text0, false, linkList3_0, currentLevelCriminalContainerList[speakerPosition].portraitLocation, currentLevelCriminalContainerList[speakerPosition].characterName, 1, speakerPosition, -1));

        //********** NODE 4 **********
        string s4_text0 = string.Empty;
        string s4_text1 = "[Firearms] Put an end to the chaplain's speech.";
        // For this Firearms check, the same skill enum supplies both the requisite's skill field
        // and the argument to GetDialogueSkillCheckValue at Medium difficulty.
        DialogueAdvantageRequisite s4_d1Requisite = new DialogueAdvantageRequisite(1, (int)Enums.charSkillsEnum.Firearms, GetDialogueSkillCheckValue((int)Enums.charSkillsEnum.Firearms, (int)SkillCheckDifficulty.Medium), (int)Enums.advantageRequisiteType.OneWayChoice);
        List<DialogueLink> linkList4_0 = new List<DialogueLink>();
        // 'Do nothing' lets the sermon run through nodes 5, 6 and 7, and node 7 has no links. The
        // Firearms option jumps to node 8, which leads only to node 9.
        linkList4_0.Add(new DialogueLink(5, "Do nothing."));
        linkList4_0.Add(new DialogueLink(8, s4_text1, s4_d1Requisite));
        // This is a choice node: its third argument is true and it has empty text. It uses speaker
        // type 0 with the protagonist's portrait and name.
        dialogue.Add(new DialogueNode(4, s4_text0, true, linkList4_0, speakerPortrait, speakerName, 0, -1, -1));

        //********** NODE 5 **********
        string s5_text0 = "We have chosen the paths of persecution, and the trails of tribulation. Shall we falter at the first of these trials, my brothers and sisters?";
        List<DialogueLink> linkList5_0 = new List<DialogueLink>();
        linkList5_0.Add(new DialogueLink(6));
        dialogue.Add(new DialogueNode(5, s5_text0, false, linkList5_0, currentLevelCriminalContainerList[speakerPosition].portraitLocation, currentLevelCriminalContainerList[speakerPosition].characterName, 1, speakerPosition, -1));

        //********** NODE 6 **********
        string s6_text0 = "<color=cyan>[A unified roar of assent fills the air. Yep, " + Enums.personalPronounsLower[speakerGender] + "'s worked them into a frenzy.]</color>\n\n" +
            "Never! For the Church!";
        List<DialogueLink> linkList6_0 = new List<DialogueLink>();
        linkList6_0.Add(new DialogueLink(7));
        // The crowd's line uses the name and portrait of criminal entry 1 with no container index
        // (-1).
        dialogue.Add(new DialogueNode(6, s6_text0, false, linkList6_0, mcSpeakerPortrait, mcName, 1, -1, -1));

        //********** NODE 7 **********
        string s7_text0 = "Kill the wolves of night. Bring me their pelts.";
        List<DialogueLink> linkList7_0 = new List<DialogueLink>();
        // An empty link list means the 'Do nothing' path stops after this line.
        dialogue.Add(new DialogueNode(7, s7_text0, false, linkList7_0, currentLevelCriminalContainerList[speakerPosition].portraitLocation, currentLevelCriminalContainerList[speakerPosition].characterName, 1, speakerPosition, -1));

        //********** NODE 8 **********

        int vigilanteId = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        // The -1 comparison is the case where Elena Furey is not in the current team. Otherwise
        // the returned value indexes currentLevelAllyList, and she fires instead of the
        // protagonist. Both branches add a node with id 8 that links to 9.
        if(vigilanteId != -1){
            string s8_text0 = "<color=cyan>[Before you can react, Furey raises her weapon, takes split second aim, and cuts loose. The chaplain grunts as " + Enums.personalPronounsUpper[speakerGender] + " large frame shudders under the impact of the slug.]</color>\n\n" +
            "Amen, " + Enums.brotherSisterLower[speakerGender] + ".";

            List<DialogueLink> linkList8_0 = new List<DialogueLink>();
            linkList8_0.Add(new DialogueLink(9));
            List<DialogueEffect> effectList8_1 = new List<DialogueEffect>();
            // Both branches build the same two effects. The first uses IncreasePlayerTurns with
            // value 1, and the second is of type Damage with value 33, aimed at speakerPosition.
            // The shot therefore targets the same criminal entry whose lines are attributed to the
            // chaplain.
            DialogueEffect de8_1 = new DialogueEffect(true, false, (int)Enums.onNodeEffects.IncreasePlayerTurns, 1, -1);
            DialogueEffect de8_2 = new DialogueEffect(true, true, (int)Enums.dialogueEffectType.Damage, 33, speakerPosition);
            effectList8_1.Add(de8_1);
            effectList8_1.Add(de8_2);
            // The portrait path is built by appending the ally's characterName to
            // CharacterPortraits/, not from portraitLocation. The log on the next line prints
            // portraitLocation.
            dialogue.Add(new DialogueNode(8, s8_text0, false, linkList8_0, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[vigilanteId].characterName, gameDataScript.currentLevelAllyList[vigilanteId].characterName, 0, -1, effectList8_1, -1));

            Debug.Log("MissionDialogueDatabase.GetWolvesOfTheNightPreMissionDialogue. Elena Furey portrait location: " + gameDataScript.currentLevelAllyList[vigilanteId].portraitLocation);
        }else{
            string s8_text0 = "<color=cyan>[If the Chaplain gets much further into the rabble rousing routine, it's going to harden your enemies' resolve. You need to shut " + Enums.objectivePronounsLower[speakerGender] + " down, fast. You raise your weapon and open fire.]</color>\n\n";
            List<DialogueLink> linkList8_0 = new List<DialogueLink>();
            linkList8_0.Add(new DialogueLink(9));
            List<DialogueEffect> effectList8_1 = new List<DialogueEffect>();
            DialogueEffect de8_1 = new DialogueEffect(true, false, (int)Enums.onNodeEffects.IncreasePlayerTurns, 1, -1);
            DialogueEffect de8_2 = new DialogueEffect(true, true, (int)Enums.dialogueEffectType.Damage, 33, speakerPosition);
            effectList8_1.Add(de8_1);
            effectList8_1.Add(de8_2);
            // Without Furey, the node is attributed to the protagonist's portrait and name, with
            // speaker type 0. Its effects are identical to those in the Furey branch.
            dialogue.Add(new DialogueNode(8, s8_text0, false, linkList8_0, speakerPortrait, speakerName, 0, -1, effectList8_1, -1));
        }

        // Node 9 is shared by both branches of the check above. Its narration uses the possessive
        // and personal pronoun arrays, all indexed by the chaplain's gender.
        string s9_text0 = "<color=cyan>[The chaplain examines " + Enums.possessivePronounsLower[speakerGender] + " blood slick hands. The wound is superficial, but the psychological effect of the crimson rorschach smear is not. " + Enums.personalPronounsUpper[speakerGender] + " is at once reminded of " + Enums.possessivePronounsLower[speakerGender] + " own mortality, and the path of irrational violence on which " + Enums.personalPronounsLower[speakerGender] + " has chosen to tread.]</color>\n\n";

        List<DialogueLink> linkList9_0 = new List<DialogueLink>();
        // This node has no links, so the Firearms path ends here after the damage and extra turn
        // from node 8 have been attached.
        dialogue.Add(new DialogueNode(9, s9_text0, false, linkList9_0, currentLevelCriminalContainerList[speakerPosition].portraitLocation, currentLevelCriminalContainerList[speakerPosition].characterName, 1, speakerPosition, -1));


        MissionDialogue m = new MissionDialogue(dialogue, posIn, eulerAnglesIn, true, true, false, true, -1, -1);

        return m;
    }

    public MissionDialogue GetMeltDownPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn){

        
        List<DialogueNode> dialogue = new List<DialogueNode>();

        string speakerPortrait = "CharacterPortraits/ProtagonistPortrait";
        string speakerName = gameDataScript.allAlliesContainerList[0].characterName;
        // Jack Thompson's portrait and name are fixed strings rather than a criminal container.
        // His lines do not depend on the level list.
        string jackThompsonPortrait = "CharacterPortraits/Jack Thompson";
        string jackThompsonName = "Jack Thompson";
        List<CharacterContainer> currentLevelCriminalContainerList = gameDataScript.currentLevelCriminalContainerList;
        // One speaker is requested, matching the Enforcer value, through the same two-step
        // position lookup as the chaplain mission.
        List<int> speakerGangNos = new List<int>{(int)Enums.dialogueSpeakers.Enforcer};
        List<int> speakerHeights = new List<int>{-1};

        List<int> speakerPositions = GetSpeakerPositions(currentLevelCriminalContainerList[0].gangNo, currentLevelCriminalContainerList, speakerGangNos, speakerHeights, cmtsIn, false);
        speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, currentLevelCriminalContainerList);

        int enforcerPosition = speakerPositions[0];

        // enforcerGender is read through speakerPositions[0], the same index as enforcerPosition.
        // It selects the pronoun in the opening narration.
        int enforcerGender = currentLevelCriminalContainerList[speakerPositions[0]].gender;
        // Guliano's name and portrait are fixed strings and are used only for node 4. The
        // enforcer's own lines in nodes 0 and 3 use the container at enforcerPosition.
        string enforcerName = "Guliano";
        string enforcerSpeakerPortrait = "CharacterPortraits/MafiaPortraits/MafiaAssociateM";

        Debug.Log("MissionDialogueDatabase.GetMeltDownPreMissionDialogue. Enforcer position: " + enforcerPosition);

        Vector3 posIn = new Vector3(10.6f,9,-13.4f);
        Vector3 eulerAnglesIn = new Vector3(45, 90, 0);

        Debug.Log("MissionDialogueDatabase.GetMeltDownPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + speakerGangNos.Count);

        //********** NODE 0 **********

        string s0_text0 = "<color=cyan>[The enforcer looks like a lot of bad luck. " + Enums.personalPronounsUpper[enforcerGender] + " towers over the man, likely the proprietor, with an air of practiced menace.]</color>\n\n" +
            "You need to learn a new song for that violin of yours.";
        List<DialogueLink> linkList0_0 = new List<DialogueLink>();
        linkList0_0.Add(new DialogueLink(1));
        // The enforcer's lines pass speaker type 1 and enforcerPosition as the container index,
        // like the criminal lines in the other methods.
        dialogue.Add(new DialogueNode(0, s0_text0, false, linkList0_0, currentLevelCriminalContainerList[enforcerPosition].portraitLocation, currentLevelCriminalContainerList[enforcerPosition].characterName, 1, enforcerPosition, -1));

        //********** NODE 1 **********
        string s1_text0 = "<color=cyan>[The propietor's defiance is bordering on aggression, suggesting either a confidence in the outcome not borne out by the current shape of things, or a complete loss of perspective. Your money's on the latter.]</color>\n\n"  +
            "You think I have time to sit around making things up? If I pay you the 'insurance premium' now, I can't open the till tomorrow. That's how things are.";
        List<DialogueLink> linkList1_0 = new List<DialogueLink>();
        linkList1_0.Add(new DialogueLink(2));
        // For Jack Thompson's lines, the speaker type argument is the JackThompson value from
        // Enums.maleCharacters instead of 1, and the container index is -1.
        dialogue.Add(new DialogueNode(0, s1_text0, false, linkList1_0, jackThompsonPortrait, jackThompsonName, (int)Enums.maleCharacters.JackThompson, -1, -1));

        //********** NODE 2 **********
        string s2_text0 = "<color=cyan>[You're looking at a man crumbling from the stress of a failing business and organised intimidation. He's about two klaxon calls away from a meltdown, and fixing on going out with a bang.]</color>";

        List<DialogueLink> linkList2_0 = new List<DialogueLink>();
        linkList2_0.Add(new DialogueLink(3));
        dialogue.Add(new DialogueNode(0, s2_text0, false, linkList2_0, jackThompsonPortrait, jackThompsonName, (int)Enums.maleCharacters.JackThompson, -1, -1));

        //********** NODE 3 **********
        string s3_text0 = "That's how things are, then. Guliano, break the windows. All of them.";
        List<DialogueLink> linkList3_0 = new List<DialogueLink>();
        linkList3_0.Add(new DialogueLink(4));
        dialogue.Add(new DialogueNode(0, s3_text0, false, linkList3_0, currentLevelCriminalContainerList[enforcerPosition].portraitLocation, currentLevelCriminalContainerList[enforcerPosition].characterName, 1, enforcerPosition, -1));

        //********** NODE 4 **********
        string s4_text0 = "<color=cyan>[Guliano looks as eager to please as a homeless dog. There's a strange awed glow in his eyes, as if his whole life had been leading to this moment. Maybe it has.]</color>\n\n" +
            "Sure thing, boss.";

        List<DialogueLink> linkList4_0 = new List<DialogueLink>();
        linkList4_0.Add(new DialogueLink(5));
        // Guliano's reply has speaker type 1 but container index -1, so it is not tied to any
        // entry in the criminal list.
        dialogue.Add(new DialogueNode(0, s4_text0, false, linkList4_0, enforcerSpeakerPortrait, enforcerName, 1, -1, -1));


        //********** NODE 5 **********
        string s5_text0 = "You stupid fucks. No one's going to come near this place with all the windows busted. If that happens, I'm finished, and if I'm finished, you won't be able to squeeze any more dough out of me. Can't you see how fucking stupid this is. It's all short sighted quick buck with you guys.";
        List<DialogueLink> linkList5_0 = new List<DialogueLink>();
        linkList5_0.Add(new DialogueLink(6));
        dialogue.Add(new DialogueNode(0, s5_text0, false, linkList5_0, jackThompsonPortrait, jackThompsonName, (int)Enums.maleCharacters.JackThompson, -1, -1));


        //********** NODE 6 **********
        string s6_text0 = "<color=cyan>[The proprietor moves to intercept Guliano. It's time to intervene.]</color>";
        List<DialogueLink> linkList6_0 = new List<DialogueLink>();
        linkList6_0.Add(new DialogueLink(7));
        dialogue.Add(new DialogueNode(0, s6_text0, false, linkList6_0, jackThompsonPortrait, jackThompsonName, (int)Enums.maleCharacters.JackThompson, -1, -1));


        //********** NODE 7 **********
        string s7_text0 = string.Empty;
        List<DialogueLink> linkList7_0 = new List<DialogueLink>();
        linkList7_0.Add(new DialogueLink(8, "Engage the mafiosi."));
        // The Presence option is built inline. Its requisite uses the Presence skill for both the
        // skill field and the GetDialogueSkillCheckValue lookup at Medium difficulty, marked
        // OneWayChoice.
        linkList7_0.Add(new DialogueLink(9, "[Presence] Call out to the hoods, pretending to be a police officer.", new DialogueAdvantageRequisite(1, (int)Enums.charSkillsEnum.Presence, GetDialogueSkillCheckValue((int)Enums.charSkillsEnum.Presence, (int)SkillCheckDifficulty.Medium), (int)Enums.advantageRequisiteType.OneWayChoice)));
        // This is the only node in this method whose third argument is true; its text is empty and
        // it offers the two options above.
        dialogue.Add(new DialogueNode(0, s7_text0, true, linkList7_0, speakerPortrait, speakerName, 0, -1, -1));

        //********** NODE 8 **********
        string s8_text0 = "<color=cyan>[As you move in to engage the gang, one of the mafiosi catches sight of you. Things are about to get ugly.]</color>";
        List<DialogueLink> linkList8_0 = new List<DialogueLink>();
        // The 'Engage the mafiosi' path ends here, with no links and no effects.
        dialogue.Add(new DialogueNode(0, s8_text0, false, linkList8_0, speakerPortrait, speakerName, 0, -1, -1));

        //********** NODE 9 **********
        string s9_text0 = "Reiker City Police Department. Do not move.\n\n<color=cyan>[The mafiosi freeze. In the moments it takes them to recover, your attack is underway.]</color>";
        List<DialogueLink> linkList9_0 = new List<DialogueLink>();
            List<DialogueEffect> effectList9_1 = new List<DialogueEffect>();
            // The Presence path attaches one IncreasePlayerTurns effect with value 0, where the
            // shot nodes in the Wolves conversation pass 1.
            DialogueEffect de9_1 = new DialogueEffect(true, false, (int)Enums.onNodeEffects.IncreasePlayerTurns, 0, -1);
            effectList9_1.Add(de9_1);
        // This node has no links, so the Presence path also ends here.
        dialogue.Add(new DialogueNode(4, s9_text0, false, linkList9_0, speakerPortrait, speakerName, (int)Enums.dialogueSpeakers.Protagonist, -1, effectList9_1, -1));
        


        MissionDialogue m = new MissionDialogue(dialogue, posIn, eulerAnglesIn, true, true, false, true, -1, -1);

        return m;
    }

    public MissionDialogue GetProphetsOfTheFallPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn){
        
        List<DialogueNode> dialogue = new List<DialogueNode>();

        string speakerPortrait = "CharacterPortraits/ProtagonistPortrait";
        string speakerName = gameDataScript.allAlliesContainerList[0].characterName;
        List<CharacterContainer> currentLevelCriminalContainerList = gameDataScript.currentLevelCriminalContainerList;
        // One speaker is requested using the literal 2 rather than a named Enums member. The first
        // resulting position is treated as the sniper throughout.
        List<int> speakerGangNos = new List<int>{2};
        List<int> speakerHeights = new List<int>{-1};

        List<int> speakerPositions = GetSpeakerPositions(currentLevelCriminalContainerList[0].gangNo, currentLevelCriminalContainerList, speakerGangNos, speakerHeights, cmtsIn, false);
        speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, currentLevelCriminalContainerList);

        int sniperPosition = speakerPositions[0];

        // sniperGender indexes Enums.officerAddressLower in nodes 4 and 7, so McClintock's form of
        // address follows the sniper's gender.
        int sniperGender = currentLevelCriminalContainerList[sniperPosition].gender;
        // McClintock's name and portrait are fixed strings, so her lines do not depend on any
        // criminal entry.
        string mcName = "Joan McClintock";
        string mcSpeakerPortrait = "CharacterPortraits/SurvivalistPortraits/SurvivalistSoldierF";

        Debug.Log("MissionDialogueDatabase.GetProphetsOfTheFallPreMissionDialogue. Sniper position: " + sniperPosition);

        Vector3 posIn = new Vector3(20.6f,9,-1.7f);
        Vector3 eulerAnglesIn = new Vector3(45, 180, 0);

        Debug.Log("MissionDialogueDatabase.GetProphetsOfTheFallPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + speakerGangNos.Count);

        //********** NODE 0 **********

        string s0_text0 = "Cease fire, damnit! We got 'em all.";
        // This conversation has no choice nodes and no effects; each node links only to the next,
        // from 0 through 8.
        List<DialogueLink> linkList0_0 = new List<DialogueLink>();
        linkList0_0.Add(new DialogueLink(1));
        // The sniper's lines use the container at sniperPosition with speaker type 1, like the
        // other criminal speakers in this file.
        dialogue.Add(new DialogueNode(0, s0_text0, false, linkList0_0, currentLevelCriminalContainerList[sniperPosition].portraitLocation, currentLevelCriminalContainerList[sniperPosition].characterName, 1, sniperPosition, -1));

        //********** NODE 1 **********
        string s1_text0 = "<color=cyan>[These brave police officers, outnumbered and out-gunned, never really stood a chance. They were likely aware of this as they engaged the survivalists. The fact they managed to take down one of the survivalists is pale consolation for the loss of their lives.]</color>";
        List<DialogueLink> linkList1_0 = new List<DialogueLink>();
        linkList1_0.Add(new DialogueLink(2));
        // The narration nodes use the protagonist's portrait and name with speaker type 0 and no
        // container index.
        dialogue.Add(new DialogueNode(0, s1_text0, false, linkList1_0, speakerPortrait, speakerName, 0, -1, -1));

        //********** NODE 2 **********
        string s2_text0 = "<color=cyan>[It's difficult to think about the people they left behind: children, partners, siblings, parents, friends. The next of kin visits from a cap in hand officer. Even more difficult to ignore the ascending rage at the mindlessness of it all.]</color>";
        List<DialogueLink> linkList2_0 = new List<DialogueLink>();
        linkList2_0.Add(new DialogueLink(3));
        dialogue.Add(new DialogueNode(0, s2_text0, false, linkList2_0, speakerPortrait, speakerName, 0, -1, -1));

        //********** NODE 3 **********
        string s3_text0 = "Injuries? Report!";

        List<DialogueLink> linkList3_0 = new List<DialogueLink>();
        linkList3_0.Add(new DialogueLink(4));
        dialogue.Add(new DialogueNode(0, s3_text0, false, linkList3_0, currentLevelCriminalContainerList[sniperPosition].portraitLocation, currentLevelCriminalContainerList[sniperPosition].characterName, 1, sniperPosition, -1));

        //********** NODE 4 **********
        string s4_text0 = "They got Dern, " + Enums.officerAddressLower[sniperGender];

        List<DialogueLink> linkList4_0 = new List<DialogueLink>();
        linkList4_0.Add(new DialogueLink(5));
        // McClintock's lines pass speaker type 1 with container index -1, the same pattern as
        // Guliano's line in the Meltdown conversation.
        dialogue.Add(new DialogueNode(0, s4_text0, false, linkList4_0, mcSpeakerPortrait, mcName, 1, -1, -1));


        //********** NODE 5 **********
        string s5_text0 = "Was only a matter of time until that boy caught a bullet. Dumber than an ox and careless as hell. Well, this is the natural order of things, our power grows as the weak are culled and the strong remain. Get his body to the truck bed.";
        List<DialogueLink> linkList5_0 = new List<DialogueLink>();
        linkList5_0.Add(new DialogueLink(6));
        dialogue.Add(new DialogueNode(0, s5_text0, false, linkList5_0, currentLevelCriminalContainerList[sniperPosition].portraitLocation, currentLevelCriminalContainerList[sniperPosition].characterName, 1, sniperPosition, -1));


        //********** NODE 6 **********
        string s6_text0 = "That was some fine shooting, Mc Clintock. I caught that headshot on the first cop. You've just earned your stripes.";
        List<DialogueLink> linkList6_0 = new List<DialogueLink>();
        linkList6_0.Add(new DialogueLink(7));
        dialogue.Add(new DialogueNode(0, s6_text0, false, linkList6_0, currentLevelCriminalContainerList[sniperPosition].portraitLocation, currentLevelCriminalContainerList[sniperPosition].characterName, 1, sniperPosition, -1));


        //********** NODE 7 **********
        string s7_text0 = "Thank you, " + Enums.officerAddressLower[sniperGender] + ". We're moving out now?";
        List<DialogueLink> linkList7_0 = new List<DialogueLink>();
        linkList7_0.Add(new DialogueLink(8));
        dialogue.Add(new DialogueNode(0, s7_text0, false, linkList7_0, mcSpeakerPortrait, mcName, 1, -1, -1));
        
        //********** NODE 8 **********
        string s8_text0 = "<color=cyan>[The sharpshooter favours McClintock with a chill smile.]</color>\n\n" +
            "Not just yet. There's a good chance a few more isolated patrol cruisers will show up before they deploy a special response team. May as well bag us a few more cops before we cut out.";

        // No links are added, so the conversation stops after the sniper's last line.
        List<DialogueLink> linkList8_0 = new List<DialogueLink>();
        dialogue.Add(new DialogueNode(0, s8_text0, false, linkList8_0, currentLevelCriminalContainerList[sniperPosition].portraitLocation, currentLevelCriminalContainerList[sniperPosition].characterName, 1, sniperPosition, -1));


        // This method passes the same constructor flags as the other three methods; only the node
        // list, position and angles change.
        MissionDialogue m = new MissionDialogue(dialogue, posIn, eulerAnglesIn, true, true, false, true, -1, -1);

        return m;
    }


}
