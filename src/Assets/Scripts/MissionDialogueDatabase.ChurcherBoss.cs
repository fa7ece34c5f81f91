/*
 * Builds the branching conversations shown before and after the church boss mission, each as a
 * list of dialogue nodes wrapped in a MissionDialogue. Both methods first check which allies are
 * in the team and resolve which level criminals fill the speaking roles through
 * GetSpeakerPositions and MoveSpeakersToStartOfCriminalContainerList. They then append nodes in
 * order with a running counter nC, which is both the new node's ID and the base for relative link
 * targets. Ally lines are added only when that ally is present, and because links are computed
 * from nC, later IDs shift without breaking the graph. Choice nodes carry labelled links, some
 * gated by skill-check requisites, and nodes with an empty link list end a branch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MissionDialogueDatabase : MonoBehaviour
{
    /// <summary>
    /// Returns the pre-mission conversation: narration and the leader's sermon, optional ally
    /// asides, then a three-way choice. Its listen branch leads to a second choice and a long
    /// persuasion chain, which can end in a third choice. gangNoIn is not read; the gang number
    /// comes from the first entry of the level's criminal list, so that list must hold at least one
    /// entry.
    /// </summary>
    public MissionDialogue GetChurcherBossPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {
        List<DialogueNode> newNodeList = new List<DialogueNode>();

        string protagPath = "CharacterPortraits/ProtagonistPortrait";
        // The first entry of the all-allies list supplies the name shown on every protagonist
        // node.
        string protagName = gameDataScript.allAlliesContainerList[0].characterName;

        List<CharacterContainer> crimContainerList = gameDataScript.currentLevelCriminalContainerList;

        //locate the positions of the party members

        int caseAlliPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        // Each lookup yields -1 when that contractor is not in the current team; in this method
        // only the Edgar and Caia results are read, as indices into currentLevelAllyList.
        int dougAlliPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int edgarAlliPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int caiaAlliPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int bromwellAlliPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int nadiaAlliPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        //General various Speaker roles
        List<int> speakerRoles = new List<int>();
        // Slot order matters: index 0 is the leader, index 1 is the man singled out in the
        // Presence branch, and indices 2 and 3 are the two churchers whose IDs feed the walk-out
        // effects.
        speakerRoles.Add(4);//CEO
        speakerRoles.Add(1);
        speakerRoles.Add(0);
        speakerRoles.Add(0);

        // Minimum counts pair with the role list by index: the first slot asks for at least one
        // match, the second for zero, and the last two carry -1, whose handling lives in
        // GetSpeakerPositions.
        List<int> minNumberSpeakerRoles = new List<int>();
        minNumberSpeakerRoles.Add(1);
        minNumberSpeakerRoles.Add(0);
        minNumberSpeakerRoles.Add(-1);
        minNumberSpeakerRoles.Add(-1);

        // The positions are replaced by the list returned from
        // MoveSpeakersToStartOfCriminalContainerList, and only those returned values are used to
        // index crimContainerList below.
        List<int> speakerPositions = GetSpeakerPositions(crimContainerList[0].gangNo, crimContainerList, speakerRoles, minNumberSpeakerRoles, cmtsIn, false);

        speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, crimContainerList);

        //progress roles
        int churchCEOSpPo = speakerPositions[0];
        int churchCEOID = crimContainerList[speakerPositions[churchCEOSpPo]].criminalID;
        int churchCEOGen = crimContainerList[churchCEOSpPo].gender;
        string churchCEOName = crimContainerList[churchCEOSpPo].characterName;
        // The leader's portrait is a fixed asset path, while the second slot takes its portrait
        // from the container's portraitLocation.
        string churchCEOPath = "CharacterPortraits/ChurchPortraits/ChurchBoss";
        // The pronoun tables are indexed by the gender value, so gender must be a valid index into
        // both tables.
        string churchCEOPerPro = Enums.personalPronounsUpper[churchCEOGen];
        string churchCEOPosPro = Enums.possessivePronounsLower[churchCEOGen];

        int dougSpPo = speakerPositions[1];
        int dougID = crimContainerList[speakerPositions[dougSpPo]].criminalID;
        int dougGen = crimContainerList[speakerPositions[dougSpPo]].gender;
        string dougName = crimContainerList[dougSpPo].characterName;
        string dougPath = crimContainerList[dougSpPo].portraitLocation;
        string dougPerPro = Enums.personalPronounsLower[dougGen];

        int churcherCSpPo = speakerPositions[2];
        // Slot 2 and slot 3 IDs are read by the walk-out effects further down.
        int churcherCID = crimContainerList[speakerPositions[churcherCSpPo]].criminalID;

        int churcherDSpPo = speakerPositions[3];
        int churcherDID = crimContainerList[speakerPositions[churcherDSpPo]].criminalID;

        Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Churcher CEO position: " + churchCEOSpPo + " Doug position & ID: " + dougSpPo + " / " + dougID + " churcher C Pos & ID: " + churcherCSpPo + " / " + churcherCID);

        //finish all other roles

        Vector3 startDialoguePosition = new Vector3(38.2f, 6f, -51f);
        // Position and rotation are passed to the MissionDialogue constructor at the end, together
        // with the node list.
        Vector3 startDialogueRotation = new Vector3(45, 225, 0);

        Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + speakerRoles.Count);

        //build dialogue

        int nC = 0;

        //0
        string text = "<color=cyan>[Candles and incense. Red cloth banners. Grotesque statues and ceilings stretching into darkness. The cathedral is vast. Big enough to house an army. A striking, red haired woman, in snow-white combat armour is addressing the rapt crowd. So nice to  finally meet you, Nadia.]</color>";
        // Every plain link points at nC + 1, the node appended next. This works only because each
        // node is added with ID nC and nC is incremented right after, so IDs always equal list
        // order.
        List<DialogueLink> linkList = new List<DialogueLink>() {new DialogueLink(nC + 1) };

        // Protagonist nodes pass 0 as the last argument. Criminal speakers pass 1, followed by the
        // index of the speaker slot whose name they use: 0 for the leader, 1 for the second slot.
        DialogueNode node = new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0);
        newNodeList.Add(node);
        nC++;

        // The leader speaks with slot 0's name and the fixed portrait, and her nodes pass 1, 0.
        text = "You are our sleeping lord's shield: protecting our flock from the cruel barbs of a world which hates us. You are His trident: risking life opposing our infidel foes. You are His hands, creating the sacred Elysium and gathering the means to secure our island paradise next to His place of slumber.";

        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, churchCEOPath, churchCEOName, 1, 0));
        nC++;

        //3

        if (edgarAlliPos != -1)
        {
            // The two ally asides are optional. With neither ally present, the choice node below
            // gets ID 2; with both, it gets ID 4. Relative links keep the flow correct either way.
            text = "<color=cyan>[Edgar shakes his head in irritation]\n\n</color>See! Invasion of earth by aliens. Even worse, an alien God. You should have listened, but noooo....";
            linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

            // Ally portraits are found by appending the character name to the portraits folder, so
            // the path depends on an asset named exactly after the character.
            newNodeList.Add(new DialogueNode(nC, text, false, linkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[edgarAlliPos].characterName, gameDataScript.currentLevelAllyList[edgarAlliPos].characterName, 0));
            nC++;
        }

        if (caiaAlliPos != -1)
        {
            //4
            text = "<color=cyan>[Caia watches Nadia Belmont speaking, contempt twisting her features.]</color>\n\nYeah, keep talking.";
            newNodeList.Add(new DialogueNode(nC, text, false, new List<DialogueLink>() { new DialogueLink(nC + 1) }, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[caiaAlliPos].characterName, gameDataScript.currentLevelAllyList[caiaAlliPos].characterName, 0)); ;
            nC++;
        }

        //5

        text = "";
        // Attack goes to nC + 1, the bypass option to nC + 2, and Listen to nC + 3, past the two
        // branch-ending nodes in between. Example: with the choice at ID 2, Attack goes to 3,
        // bypass to 4 and Listen to 5. The bypass link carries a DialogueAdvantageRequisite whose
        // third argument is computed by GetDialogueSkillCheckValue.
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1, "Attack"), new DialogueLink(nC + 2, "[Bypass] Sneak into position and attack", new DialogueAdvantageRequisite(1, 3, GetDialogueSkillCheckValue(3, 1), 1)), new DialogueLink(nC + 3, "Listen") };

        // The empty text and the true flag make this a choice node, whose options come from the
        // labels on its links.
        DialogueNode choiceNode = new DialogueNode(nC, text, true, linkList, protagPath, protagName, 0);
        newNodeList.Add(choiceNode);
        nC++;

        //6

        text = "<color=cyan>[The cultists react with startling speed to your attack. Doesn't back foot them nearly as much as you'd hoped. Going to be an ugly fight.]</color>";

        // An empty link list gives the node no successor, so the Attack branch ends here.
        linkList = new List<DialogueLink>() { };

        DialogueNode nSBN = new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0);

        newNodeList.Add(nSBN);
        nC++;

        //7

        List<DialogueEffect> effectList = new List<DialogueEffect>();
        // The bypass outcome attaches one effect. Its node uses the longer constructor, with -1 in
        // the slot that criminal speakers use for their index, followed by the effect list.
        DialogueEffect de = new DialogueEffect(2, 3);
        effectList.Add(de);

        text = "<color=cyan>[You use Nadia's ability to captivate a crowd against her, and move unnoticed to a better position.]</color>";
        // This node also has no successor, so the effect node is the last node shown on the bypass
        // path.
        linkList = new List<DialogueLink>() { };

        nSBN = new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0, -1, effectList);

        newNodeList.Add(nSBN);
        nC++;

        // First node of the Listen path, reached only from the choice link at nC + 3.
        text = "<color=cyan>[She catches sight of you. Immediately puts you in the crosshairs. The churchers turn, bristling with barely contained outrage.]</color>\n\nThe serpent that walks among you is a manifestation of their persecution and spite. He wants to steal the glorious awakening of your Lord from you. What will you do?";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, churchCEOPath, churchCEOName, 1, 0));
        nC++;

        //9

        text = "<color=cyan>[Their answer is a roaring wave of hatred.]</color>";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        //10

        text = "";
        // Addressing the crowd goes to nC + 1, a failure that ends the branch. The Presence check
        // goes to nC + 2, the start of the persuasion chain, and its value comes from
        // GetDialogueSkillCheckValue(7, 1).
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1, "Address the crowd"), new DialogueLink(nC + 2, "[Presence] Single out a churcher and work on them", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 1), 1))};
                
        choiceNode = new DialogueNode(nC, text, true, linkList, protagPath, protagName, 0);
        newNodeList.Add(choiceNode);
        nC++;

        //11

        text = "<color=cyan>[Your address to the cultists doesn't get off the ground. You get out a couple of uncertain lines before they start shouting you down.]</color>\n\n";

        // No successor: the failed address ends the conversation on this path.
        linkList = new List<DialogueLink>() { };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));

        nC++;

        //12

        text = "<color=cyan>[De-individuation. An environment of homogeneous ideas, harshly enforced. Pointless addressing the crowd. You hone in on a big, mean looking beard with sleeve tattoos.]</color>\n\nWhy are you fighting for her? What has she done for you?";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        //13

        text = "Used to be a drug addict. Ran with the Iron Khans. Repeat violent offender. The Church of the Final Exodus has shown me the way to self-realisation. They made me... I dunno... good.";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        // The second speaker slot, the same entry as dougSpPo, supplies the name and portrait for
        // every line of the persuaded man. The trailing 1, 1 pairs with that slot.
        newNodeList.Add(new DialogueNode(nC, text, false, linkList, crimContainerList[speakerPositions[1]].portraitLocation, crimContainerList[speakerPositions[1]].characterName, 1, 1));
        nC++;

        //14

        text = "<color=cyan>[You walk toward him, holding his eye.]</color>\n\nWhat's your name?";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        //15

        text = "<color=cyan>[He answers before thinking about it. Used to obedience.]</color>\n\nD...Doug.";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, crimContainerList[speakerPositions[1]].portraitLocation, crimContainerList[speakerPositions[1]].characterName, 1, 1));
        nC++;

        //16

        text = "Doug, you need to focus on what I'm about to say. You're still a drug addict.";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        //17

        text = "<color=cyan>[He begins to protest, but you cut through his words.]</color>";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        // This narration of his reaction is shown with his portrait and name, not the
        // protagonist's.
        newNodeList.Add(new DialogueNode(nC, text, false, linkList, crimContainerList[speakerPositions[1]].portraitLocation, crimContainerList[speakerPositions[1]].characterName, 1, 1));
        nC++;

        //18

        text = "You're still in a gang. You're still a violent criminal.";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        //19

        text = "The Church has shown me....";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, crimContainerList[speakerPositions[1]].portraitLocation, crimContainerList[speakerPositions[1]].characterName, 1, 1));
        nC++;

        //20

        text = "Doug, cut the bullshit. How many people have you hurt this week?";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        //21

        text = "The Church has shown me....";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, crimContainerList[speakerPositions[1]].portraitLocation, crimContainerList[speakerPositions[1]].characterName, 1, 1));
        nC++;

        //22

        text = "How many people?";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        //23

        text = "<color=cyan>[He lowers his head. Takes a moment. Looks into your eyes.]\n\n</color>Eight. I beat the fuck out of eight people this week.";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, crimContainerList[speakerPositions[1]].portraitLocation, crimContainerList[speakerPositions[1]].characterName, 1, 1));
        nC++;

        //24

        text = "Doug, these people have made you dependent on Elysium, rewired your brain, and are using you to commit violent crime, for solely their benefit. They'll get you killed and they won't even notice. You'd have been better off sticking with the Khans.";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        //25

        text = "<color=cyan>[He walks toward the door. Lets out a deep groan as he pulls it open.]\n\n</color>He's right. Dammit. He's right.";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, crimContainerList[speakerPositions[1]].portraitLocation, crimContainerList[speakerPositions[1]].characterName, 1, 1));
        nC++;

        //26

        effectList = new List<DialogueEffect>();
        // One effect of the same kind is created for each of slots 1, 2 and 3, so the criminals
        // affected are exactly the ones GetSpeakerPositions picked. The text speaks of two more
        // because slot 1 is the man who has just left.
        DialogueEffect alterDeFletcher = new DialogueEffect(18, dougID);
        DialogueEffect alterGennso = new DialogueEffect(18, churcherCID);
        DialogueEffect alterNishi = new DialogueEffect(18, churcherDID);

        effectList.Add(alterDeFletcher);
        effectList.Add(alterGennso);
        effectList.Add(alterNishi);

        text = "<color=cyan>[Two more churchers start walking. Looks like they've been shocked from sleep by a bucket of ice water.]</color>";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        // Unlike the effect nodes that end a branch, this one links onward, so its effects apply
        // mid-conversation and the leader replies next.
        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0, -1, effectList));
        nC++;

        //27

        text = "<color=cyan>[Trying to maintain her composure, but the walk-outs have rattled her.]\n\n</color>Stand your ground. Do not be turned by the serpent's tongue.";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        // The leader's reply passes 1, 0 again, so her name stays tied to slot 0.
        newNodeList.Add(new DialogueNode(nC, text, false, linkList, churchCEOPath, churchCEOName, 1, 0));
        nC++;

        //28

        text = "";
        // Attack leads to nC + 1, a closing line with no successor, and the Presence option leads
        // to nC + 2. This check asks GetDialogueSkillCheckValue for 7 with 2 as the second
        // argument, where the earlier Presence check used 1, so the two checks can return
        // different values.
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1, "Attack"), new DialogueLink(nC + 2, "[Presence] Set to work on the crowd", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 2), 1)) };

        choiceNode = new DialogueNode(nC, text, true, linkList, protagPath, protagName, 0);
        newNodeList.Add(choiceNode);
        nC++;

        //29

        text = "<color=cyan>[You've done all you can to tip the engagement in your favour. Time to get stuck in.]</color>";

        // No successor: the conversation ends here when Attack is chosen.
        linkList = new List<DialogueLink>() { };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        //30

        text = "<color=cyan>[Your cold laughter echoes in the cavernous space.]</color>\n\nIt's not my tongue you should fear. I am the slumbering Lord's chosen, and I have come with a message. You have been judged unworthy. Your sentence is death.";
        // First of two protagonist speeches on the Presence path before the final effect node.
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        //31

        text = "Each of you will be decapitated and your heads and bodies separately burned, as required by the black rites, which will greatly please our Lord.";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        //32

        effectList = new List<DialogueEffect>();
        // The two effects are identical except for their fourth argument, 0 and 1.
        DialogueEffect deW = new DialogueEffect(true, false, 0, 0, 5);
        DialogueEffect deF = new DialogueEffect(true, false, 0, 1, 5);

        effectList.Add(deW);
        effectList.Add(deF);

        text = "<color=cyan>[The grisly imagery sends a wave of panic through the Churchers. Time to attack.]</color>\n\n";
        // No successor: this effect node ends the last branch.
        linkList = new List<DialogueLink>() { };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0, -1, effectList));
        nC++;

        // The pre-mission dialogue uses the overload that takes the start position and rotation
        // plus four flags.
        MissionDialogue md = new MissionDialogue(newNodeList, startDialoguePosition, startDialogueRotation, true, true, false, true);

        return md;
    }

    /// <summary>
    /// Returns the post-mission conversation as one linear sequence: optional ally lines, the
    /// defeated leader's orders, the crowd's refusal and a final exchange. As before, gangNoIn is
    /// not read and the level's criminal list must not be empty.
    /// </summary>
    public MissionDialogue GetChurcherBossPostMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {
        List<DialogueNode> newNodeList = new List<DialogueNode>();

        string protagPath = "CharacterPortraits/ProtagonistPortrait";
        string protagName = gameDataScript.allAlliesContainerList[0].characterName;

        List<CharacterContainer> crimContainerList = gameDataScript.currentLevelCriminalContainerList;

        //locate the positions of the party members

        int caseAlliPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        // In this method only the Case and Caia positions are read.
        int dougAlliPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int edgarAlliPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int caiaAlliPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int bromwellAlliPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int nadiaAlliPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        //General various Speaker roles
        List<int> speakerRoles = new List<int>();
        // A single role slot, the leader, with a minimum of one match; every criminal line below
        // takes its name from this slot.
        speakerRoles.Add(4);//CEO

        List<int> minNumberSpeakerRoles = new List<int>();
        minNumberSpeakerRoles.Add(1);

        // With only one slot requested, speakerPositions[0] is the only entry this method reads.
        List<int> speakerPositions = GetSpeakerPositions(crimContainerList[0].gangNo, crimContainerList, speakerRoles, minNumberSpeakerRoles, cmtsIn, false);

        speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, crimContainerList);

        //progress roles
        int churchCEOSpPo = speakerPositions[0];
        int churchCEOID = crimContainerList[speakerPositions[churchCEOSpPo]].criminalID;
        int churchCEOGen = crimContainerList[churchCEOSpPo].gender;
        string churchCEOName = crimContainerList[churchCEOSpPo].characterName;
        // Same fixed leader portrait path as the pre-mission dialogue.
        string churchCEOPath = "CharacterPortraits/ChurchPortraits/ChurchBoss";
        string churchCEOPerPro = Enums.personalPronounsUpper[churchCEOGen];
        string churchCEOPosPro = Enums.possessivePronounsLower[churchCEOGen];

        //finish all other roles

        //build dialogue

        int nC = 0;

        //0
        string text = "<color=cyan>[Nadia Belmont and her retinue are down, but more cultists are emerging from the entrances at the cathedral's wings.]</color>";
        // Every link in this method is nC + 1 or empty, so the conversation has no branches.
        List<DialogueLink> linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        DialogueNode node = new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0);
        newNodeList.Add(node);
        nC++;

        //1

        if (caseAlliPos != -1)
        {
            // With both optional allies present, the leader's first line is node 3; with neither,
            // it is node 1.
            text = "<color=cyan>[Case has taken a beating and is fighting to get his breathing under control.]\n\n</color>I've got your back for round two, but there's not a lot left in the tank.";
            linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

            newNodeList.Add(new DialogueNode(nC, text, false, linkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[caseAlliPos].characterName, gameDataScript.currentLevelAllyList[caseAlliPos].characterName, 0));
            nC++;
        }

        if (caiaAlliPos != -1)
        {
            text = "Shit, how many more bodies can they throw at us?";
            linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

            newNodeList.Add(new DialogueNode(nC, text, false, linkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[caiaAlliPos].characterName, gameDataScript.currentLevelAllyList[caiaAlliPos].characterName, 0));
            nC++;
        }


        text = "<color=cyan>[Nadia stirs, attempts to rise to her knees, fails. She grits her teeth, tries again, slips on her own blood, groans. She looks to the cultists mustering on the wings.]\n\n</color>What are you waiting for? They're on their last legs. Kill them all!";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, churchCEOPath, churchCEOName, 1, 0));
        nC++;

        //3

        text = "<color=cyan>[Her delivery lacks the force and command of before. A couple of gunshot wounds will do that to a person.]\n\n</color>";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        // This narration is shown under the leader's portrait and name even though it describes
        // her.
        newNodeList.Add(new DialogueNode(nC, text, false, linkList, churchCEOPath, churchCEOName, 1, 0));
        nC++;

        //4

        text = "<color=cyan>[A few of the cultists start to move, but stop when they see that most are staying put. One of the disadvantages of destroying personal agency is that it makes it difficult for a person to behave differently from the pack. You'd guess that for the majority, the degree of carnage you have caused is holding the conditioning to obey in check.] </color>";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        //5

        text = "Kill them you fucking cowards!";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, churchCEOPath, churchCEOName, 1, 0));
        nC++;

        //6

        text = "<color=cyan>[This time, no one stirs. You just need to maintain the status quo until the police show up.]</color>";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        text = "You think you've won? Do you have any idea know who I am? I'll have a horde of the best lawyers money can buy in my corner. I'll never see the inside of a cell. You've achieved nothing.";
        linkList = new List<DialogueLink>() { new DialogueLink(nC + 1) };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, churchCEOPath, churchCEOName, 1, 0));
        nC++;

        text = "We'll see, Nadia. If your prediction turns out to be correct, which I doubt, I'll be waiting for you. ";
        // The closing protagonist line has no links, which ends the conversation.
        linkList = new List<DialogueLink>() { };

        newNodeList.Add(new DialogueNode(nC, text, false, linkList, protagPath, protagName, 0));
        nC++;

        // This overload takes no position or rotation. Its four flags differ from the pre-mission
        // call in the second and third places.
        MissionDialogue md = new MissionDialogue(newNodeList, true, false, true, true);

        return md;
    }
}
