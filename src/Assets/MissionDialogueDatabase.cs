/*
 * Builds the branching conversations for three map encounters and returns each as a
 * MissionDialogue. Each public method fills a list of DialogueNode objects in play order, using a
 * local dialogueCounter that goes up by one after every node it adds. Links name their destination
 * as an offset from that counter, so the order in which nodes are added and the offsets in earlier
 * links must stay in step. Choice nodes have empty text and labelled links, some gated by a
 * DialogueAdvantageRequisite whose threshold often comes from GetDialogueSkillCheckValue. Outcome
 * nodes carry DialogueEffect lists. Speaker names and portraits are read from gameDataScript's
 * ally and criminal lists, and each method ends by pairing the nodes with a camera start position
 * and rotation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Random = UnityEngine.Random;

public partial class MissionDialogueDatabase : MonoBehaviour
{
    /// <summary>
    /// Builds the door encounter: a short exchange, a reassurance choice, then a repair choice. The
    /// unchecked reassurance option ends the conversation, and so does Leave at the second choice.
    /// The Crafting and Cash outcomes both rejoin one closing path, which may include up to two
    /// extra lines from allies in the current team. Needs allAlliesContainerList[0] to exist, and
    /// it indexes currentLevelAllyList with the looked-up positions.
    /// </summary>
    public MissionDialogue GetBarbariansNonCombatEncounter(int gangNoIn, CityMapTileScript cmtsIn)
    {
        // Id of the next node. Each node takes the current value and the counter is bumped right
        // after it, so a link to dialogueCounter + n points n nodes ahead in list order.
        int dialogueCounter = 0;

        // Nodes in play order. In this method each node's id equals its index here, and the
        // counter offsets in the links depend on that.
        List<DialogueNode> thisMissionDialogueNodesList = new List<DialogueNode>();
        string protagonistPortraitLocation = "CharacterPortraits/ProtagonistPortrait";          //The protagonist - which is us
        // Index 0 of allAlliesContainerList is read as the protagonist, so an empty list throws
        // here.
        string protagonistName = gameDataScript.allAlliesContainerList[0].characterName;         //The protagonist - which is us
        string mariaChenPortraitLocation = "CharacterPortraits/Maria Chen";
        string mariaChenName = "Maria Chen";

        // Position in the current level team of the RayCase contractor. A value of -1 selects the
        // fallback line below and drops the later card node. Any other value is used directly as
        // an index into currentLevelAllyList.
        int positionOfMaria = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        // Same lookup for the EmiliaDeSoto contractor. When the result is not -1, one extra node
        // is inserted near the end.
        int positionOfMasterCorelli = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);

        // Passed unchanged to the MissionDialogue constructor at the end, together with the
        // rotation below.
        Vector3 cameraStartPosition = new Vector3(14f, 6f, -40f);       //Happened upon - inital position
        Vector3 cameraStartRotation = new Vector3(45f, 0, 0);           //Happened upon - inital position

        // Opening narration and line. The <color> rich text tags set the stage directions apart
        // from the spoken words.
        string dialogueText0 = "<color=cyan>[Neighbours have remained in-doors. Enough bad luck floating around, without looking for more. The door begins to swing out on its single remaining hinge. Scrapes the floor, sticks. Shove from inside completes the off kilter arc. Dirty Harry's grandmother emerges, giant curlers in her hair, a giant revolver in her hand.]</color>\n\nInbred barbarians! May they all rot from the pox.";
        List<DialogueLink> linksList0 = new List<DialogueLink>();
        // Plain links carry only a target id. Here node 0 leads to node 1, whichever branch below
        // fills it.
        linksList0.Add(new DialogueLink(dialogueCounter + 1));
        // Alias of the same list object, not a copy, so adding through either name changes both.
        // The same pattern repeats for every node in these methods.
        List<DialogueLink> linksList0a = linksList0;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText0, false, linksList0a, mariaChenPortraitLocation, mariaChenName, 3));
        dialogueCounter++;

        // Both branches add exactly one node and advance the counter once. Node ids after this
        // block are therefore the same whether or not the ally is present, and the choice offsets
        // further down rely on that.
        if(positionOfMaria != -1)
        {
            string dialogueText1a = "And throw in scurvy for me. Sister, sometimes days like this just up and find you. Nothing to be afraid of now.";
            List<DialogueLink> linksList1 = new List<DialogueLink>();
            linksList1.Add(new DialogueLink(dialogueCounter + 1));
            List<DialogueLink> linksList1a = linksList1;
            // The portrait path is built as CharacterPortraits/ plus the ally's characterName, so
            // a portrait asset must exist under that exact name.
            thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText1a, false, linksList1a, ("CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfMaria].characterName), gameDataScript.currentLevelAllyList[positionOfMaria].characterName, 0));
            dialogueCounter++;
        }
        else
        {
            string dialogueText1b = "No need to be afraid. We're here to help.";
            List<DialogueLink> linksList2 = new List<DialogueLink>();
            linksList2.Add(new DialogueLink(dialogueCounter + 1));
            List<DialogueLink> linksList2a = linksList2;
            // Fallback when the ally is absent: the protagonist says a neutral version of the line
            // instead.
            DialogueNode nextDialogueNode1b = new DialogueNode(dialogueCounter, dialogueText1b, false, linksList2a, protagonistPortraitLocation, protagonistName, 0);          //Protagonist
            thisMissionDialogueNodesList.Add(nextDialogueNode1b);
            dialogueCounter++;
        }

        // Node 2, reached from node 1 in either branch.
        string dialogueText2 = "Afraid. Huh!\n\n<color=cyan>[She gestures with the gun. The movement doesn't quite leave the artillery pointed at you, but it's not quite not pointed away, either.]</color>\n\nYou're those do gooders from the papers. You're late.";
        List<DialogueLink> linksList3 = new List<DialogueLink>();
        linksList3.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList3a = linksList3;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText2, false, linksList3a, mariaChenPortraitLocation, mariaChenName, 3));
        dialogueCounter++;
        string dialogueText4 = "<color=cyan>[The terror of splintering wood and thunder and barbarians at the gate exerts its cruel grip. Adrenaline and anger dwindling. She lets out a sob, and she's just a frail, frightened old woman.]</color>";
        List<DialogueLink> linksList4 = new List<DialogueLink>();
        linksList4.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList4a = linksList4;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText4, false, linksList4a, mariaChenPortraitLocation, mariaChenName, 3));
        dialogueCounter++;

        // Choice node: its text is empty and the third constructor argument is true. Nodes 0 to 3
        // come before it, so it is node 4. Its +1 link targets node 5 (the failed reassurance) and
        // its +2 link targets node 6 (the successful one).
        string dialogueText5 = string.Empty;                   //Player - Dialogue Choice
        List<DialogueLink> linksList5 = new List<DialogueLink>();
        // Unchecked option. It leads to the ending where she goes back inside.
        linksList5.Add(new DialogueLink(dialogueCounter + 1, "Attempt to reassure the woman"));
        // Gated through a DialogueAdvantageRequisite whose third argument is computed by
        // GetDialogueSkillCheckValue(7, 0) rather than fixed.
        linksList5.Add(new DialogueLink((dialogueCounter + 2), "[Presence] Reassure the woman", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 0), advantageTypeRequisite.basic)));
        List<DialogueLink> linksList5a = linksList5;
        DialogueNode moveThisRedLightDialogueNode5 = new DialogueNode(dialogueCounter, dialogueText5, true, linksList5a, protagonistPortraitLocation, protagonistName, 0);
        thisMissionDialogueNodesList.Add(moveThisRedLightDialogueNode5);
        dialogueCounter++;

        // Node 5. Its link list is empty, so nothing follows it and this branch stops here.
        string dialogueText6 = "<color=cyan>[Everything you say increases her agitation. Her attitude sours to open suspicion and fear. Starts to look like a person who's about to pull something. It's a look you're familiar with by now. Your eyes go to the hand cannon. She turns with surprising agility, bolts indoors. Following her inside isn't jumping out as much of an idea. Her voice comes out the open doorway. Calling the police. Good. You keep eyeballs on the place until the blue lights show up, then leave.]</color>";
        List<DialogueLink> linksList6 = new List<DialogueLink>();
        DialogueNode yellowWarningLight6 = new DialogueNode(dialogueCounter, dialogueText6, false, linksList6, protagonistPortraitLocation, protagonistName, 0);
        thisMissionDialogueNodesList.Add(yellowWarningLight6);
        dialogueCounter++;

        // Node 6, reached only from the Presence option. It continues straight on to the second
        // choice.
        string dialogueText8 = "It's okay. I know it doesn't feel like it, but you are completely safe.\n\n<color=cyan>[Takes a bit of coaxing, but her composure returns. She swipes at her eyes with a threadbare sleeve. Turns to the ruined door, and looks at it for far, far too long.]</color>";
        List<DialogueLink> linksList8 = new List<DialogueLink>();
        linksList8.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList8a = linksList8;
        DialogueNode moveThisGreenLightDialogueNode7 = new DialogueNode(dialogueCounter, dialogueText8, false, linksList8a, protagonistPortraitLocation, protagonistName, 0);
        thisMissionDialogueNodesList.Add(moveThisGreenLightDialogueNode7);
        dialogueCounter++;

        // Node 7, the second choice. Its targets are +1 = node 8 (Leave), +2 = node 9 (repair) and
        // +3 = node 10 (pay). Reordering the three outcome nodes added below would send these
        // options to the wrong text.
        string dialogueText11 = string.Empty;
        List<DialogueLink> linksList11 = new List<DialogueLink>();
        linksList11.Add(new DialogueLink(dialogueCounter + 1, "Leave"));
        linksList11.Add(new DialogueLink((dialogueCounter + 2), "[Crafting] Repair the door", new DialogueAdvantageRequisite(1, 4, GetDialogueSkillCheckValue(3, 1), advantageTypeRequisite.basic)));
        // A fixed requirement of 100 rather than a computed check. The same figure appears in the
        // pay node's DialogueEffect(10, 100) below.
        linksList11.Add(new DialogueLink((dialogueCounter + 3), "[Cash] Pay to have the door fixed", new DialogueAdvantageRequisite(2, 0, 100, advantageTypeRequisite.basic)));
        List<DialogueLink> linksList11a = linksList11;
        DialogueNode greenLightDialogueNode9 = new DialogueNode(dialogueCounter, dialogueText11, true, linksList11a, protagonistPortraitLocation, protagonistName, 0);
        thisMissionDialogueNodesList.Add(greenLightDialogueNode9);
        dialogueCounter++;


        // Node 8. It has no links, so choosing Leave ends the conversation here.
        string dialogueText12 = "<color=cyan>[Nothing more to do here. Time to dust.]</color>";
        List<DialogueLink> linksList13 = new List<DialogueLink>();
        DialogueNode yellowLight10 = new DialogueNode(dialogueCounter, dialogueText12, false, linksList13, protagonistPortraitLocation, protagonistName, 0);
        thisMissionDialogueNodesList.Add(yellowLight10);
        dialogueCounter++;


        // Node 9. Its link is dialogueCounter + 2 = 11, which skips node 10 (the pay outcome), so
        // the repair and pay paths rejoin at node 11.
        string dialogueText15 = "<color=cyan>[A quick trip to the workshop and back and to work. Before long, the door is mended well beyond its original strength.]</color>";
        List<DialogueLink> thisLinkList12 = new List<DialogueLink>();
        thisLinkList12.Add(new DialogueLink(dialogueCounter + 2));

        // The repair and pay nodes build the same two effects with identical arguments; the pay
        // node adds one more.
        List<DialogueEffect> thisEffectsList12 = new List<DialogueEffect>();
        DialogueEffect repairDoor = new DialogueEffect(9, 3);
        thisEffectsList12.Add(repairDoor);
        DialogueEffect gainReputation12a = new DialogueEffect(false, false, 12, 31, 1);
        thisEffectsList12.Add(gainReputation12a);

        // The -1 fills the slot that hitman nodes in GetBlackmailPreMissionDialogue use for
        // hitmanPosition. The effect list follows it as the last argument.
        DialogueNode nextNode14 = new DialogueNode(dialogueCounter, dialogueText15, false, thisLinkList12, protagonistPortraitLocation, protagonistName, 0, -1, thisEffectsList12);
        thisMissionDialogueNodesList.Add(nextNode14);
        dialogueCounter++;

        // Node 10. It links +1 to node 11, the shared continuation.
        string dialogueText16 = "<color=cyan>[She doesn't want to take the money, but you can tell she doesn't have the currency to get the door mended. You persist. She accepts. You hang out of sight until the carpenter fixes the door. He does a pretty good job, and only manages to chisel nick his fingers three times.]</color>";
        List<DialogueLink> thisLinkList13 = new List<DialogueLink>();
        thisLinkList13.Add(new DialogueLink(dialogueCounter + 1));

        List<DialogueEffect> thisEffectsList13 = new List<DialogueEffect>();
        DialogueEffect repairDoor13 = new DialogueEffect(9, 3);
        thisEffectsList13.Add(repairDoor13);
        // Extra effect that only the paid route carries. Its 100 equals the figure in the Cash
        // requisite above.
        DialogueEffect removeMoney13 = new DialogueEffect(10, 100);
        thisEffectsList13.Add(removeMoney13);
        DialogueEffect gainReputation13 = new DialogueEffect(false, false, 12, 31, 1);
        thisEffectsList13.Add(gainReputation13);

        DialogueNode nextNode15 = new DialogueNode(dialogueCounter, dialogueText16, false, thisLinkList13, protagonistPortraitLocation, protagonistName, 0, -1, thisEffectsList13);
        thisMissionDialogueNodesList.Add(nextNode15);
        dialogueCounter++;

        // Node 11, where the Crafting and Cash paths meet. Leave and the failed reassurance never
        // reach it.
        string dialogueText18 = "<color=cyan>[She takes in the new door, and something lights up inside her, and you know it's not just the protection and security the door brings, not just about being safe. Your actions have allowed her to hold on to a little faith in humanity in a city gone rotten.]</color>";
        List<DialogueLink> linksList16 = new List<DialogueLink>();
        linksList16.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList16a = linksList16;
        DialogueNode nextNode16 = new DialogueNode(dialogueCounter, dialogueText18, false, linksList16a, mariaChenPortraitLocation, mariaChenName, 0);
        thisMissionDialogueNodesList.Add(nextNode16);
        dialogueCounter++;

        string dialogueText20 = "Thank you for helping. Those animals won't be able to scratch this, and if they do, they'll get the business end of this.\n\n<color=cyan>[Bravado to mask her vulnerability. She reaches out, squeezes your hand, then looks at the gun and it seems to remind her of something.]</color>\n\nHere dearie. You take this, maybe it will do you some good. I've got loads more inside.";
        List<DialogueLink> linksList18 = new List<DialogueLink>();
        linksList18.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList18a = linksList18;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText20, false, linksList18a, mariaChenPortraitLocation, mariaChenName, 0));
        dialogueCounter++;

        // Optional node, added only when positionOfMaria is not -1. Its +1 link points to whatever
        // node is added next, so the chain stays unbroken either way.
        if (positionOfMaria != -1)
        {
            string dialogueText21 = "If you promise not to take pot shots at me, I'll take a stroll by every now and then to make sure everything's good.\n\n<color=cyan>[Case passes her a card.]</color>\n\nIf there's a problem, call me. Any time, day or night.";
            List<DialogueLink> linksList19 = new List<DialogueLink>();
            linksList19.Add(new DialogueLink(dialogueCounter + 1));
            List<DialogueLink> linksList19a = linksList19;
            DialogueNode nextNode19 = new DialogueNode(dialogueCounter, dialogueText21, false, linksList19a, ("CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfMaria].characterName), gameDataScript.currentLevelAllyList[positionOfMaria].characterName, 0);
            thisMissionDialogueNodesList.Add(nextNode19);
            dialogueCounter++;
        }

        // Same pattern for the second optional ally. With both allies absent, node 12 links
        // straight to the closing node.
        if (positionOfMasterCorelli != -1)
        {
            string dialogueText22 = "If you call the police, and you should, they'll send an officer around to talk to you. They can have prowl cars swing by this way when they're in the neighbourhood. Hell, they might even get lucky and catch the perps, if we don't get to them first.";
            List<DialogueLink> linksList21 = new List<DialogueLink>();
            linksList21.Add(new DialogueLink(dialogueCounter + 1));
            List<DialogueLink> linksList21a = linksList21;
            thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText22, false, linksList21a, ("CharacterPortraits/" + gameDataScript.currentLevelAllyList[positionOfMasterCorelli].characterName), gameDataScript.currentLevelAllyList[positionOfMasterCorelli].characterName, 0));          //Corelli is PC's ally
            dialogueCounter++;
        }

        // Closing node and last in the list. Its empty link list makes it the end of the success
        // path. Its id is 13, 14 or 15, depending on how many of the two optional allies are in
        // the team.
        string dialogueText23 = "<color=cyan>[Doing something that doesn't involve cracking skulls for a change. Feels good. In its own way, it's a greater victory than all the criminals you've taken down.]</color>";
        List<DialogueLink> linksList23 = new List<DialogueLink>();
        DialogueNode nextNode23 = new DialogueNode(dialogueCounter, dialogueText23, false, linksList23, protagonistPortraitLocation, protagonistName, 0);
        thisMissionDialogueNodesList.Add(nextNode23);
        dialogueCounter++;


        // All three methods pass these same four flags; only the nodes and the camera pose differ.
        MissionDialogue thisMissionDialogue = new MissionDialogue(thisMissionDialogueNodesList, cameraStartPosition, cameraStartRotation, true, true, false, true);
        return thisMissionDialogue;
    }

    /// <summary>
    /// Builds the escort encounter: a fixed run of lines between the protagonist and the speaker
    /// stored in ednelleName, then one choice with an unchecked option and two gated ways past a
    /// gate. The two gated outcomes carry the same pair of effects, and the bash outcome adds a
    /// third. Needs allAlliesContainerList[0] to exist.
    /// </summary>
    public MissionDialogue GetEscortMissionPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {
        int dialogueCounter = 0;

        List<DialogueNode> thisMissionDialogueNodesList = new List<DialogueNode>();
        string protagonistPortraitLocation = "CharacterPortraits/ProtagonistPortrait";
        string protagonistName = gameDataScript.allAlliesContainerList[0].characterName;         //The protagonist - which is us
        string ednellePortraitLocation = "CharacterPortraits/Edelle";
        string ednelleName = "Edelle";

        // The position differs from the door encounter, but the rotation is the same.
        Vector3 cameraStartPosition = new Vector3(29.35f, 6f, -51.94f);       //Happened upon - inital position
        Vector3 cameraStartRotation = new Vector3(45f, 0, 0);                   //Happened upon - inital position

        string dialogueText0a = "Oh, shit I thought you were them. Listen, you have to get me out of here, they're going to kill me.";
        List<DialogueLink> linksList0 = new List<DialogueLink>();
        // Links still use dialogueCounter offsets, so each line leads to the next node added.
        linksList0.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList0a = linksList0;
        thisMissionDialogueNodesList.Add(new DialogueNode(0, dialogueText0a, false, linksList0a, ednellePortraitLocation, ednelleName, 3));
        dialogueCounter++;

        string dialogueText1 = "Take it easy. Who's after you and why?";
        List<DialogueLink> linksList1 = new List<DialogueLink>();
        linksList1.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList1a = linksList1;
        thisMissionDialogueNodesList.Add(new DialogueNode(0, dialogueText1, false, linksList1a, protagonistPortraitLocation, protagonistName, 0));
        dialogueCounter++;

        string dialogueText2 = "Don't tell me to take it easy. And keep your damn voice down.\n\n<color=cyan>[She makes a visible effort to calm herself.]</color>";
        List<DialogueLink> linksList2 = new List<DialogueLink>();
        linksList2.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList2a = linksList2;
        thisMissionDialogueNodesList.Add(new DialogueNode(0, dialogueText2, false, linksList2a, ednellePortraitLocation, ednelleName, 3));
        dialogueCounter++;

        string dialogueText3 = "I'm a journalist for the Reiker City Review. Yeah, it's a rag, but I've been investigating mafia connections to city officials. Must be getting close to something, because last night, they sent a damn hit team after me. Will you help?";
        List<DialogueLink> linksList3 = new List<DialogueLink>();
        linksList3.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList3a = linksList3;
        thisMissionDialogueNodesList.Add(new DialogueNode(0, dialogueText3, false, linksList3a, ednellePortraitLocation, ednelleName, 3));
        dialogueCounter++;

        string dialogueText4 = "<color=cyan>[This one's a no brainer. Saving a life, possible intel on the mob. A bit of good press wouldn't hurt either.]</color>\n\nIf you're willing to share your information on the mob.";
        List<DialogueLink> linksList4 = new List<DialogueLink>();
        linksList4.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList4a = linksList4;
        DialogueNode nextDialogueNode3a = new DialogueNode(dialogueCounter, dialogueText4, false, linksList4a, protagonistPortraitLocation, protagonistName, 0);          //The PC
        thisMissionDialogueNodesList.Add(nextDialogueNode3a);
        dialogueCounter++;

        string dialogueText5 = "Of course I'll share it, send you after those assholes like a heat seeker. Now, let's get the hell out of here.";
        List<DialogueLink> linksList5 = new List<DialogueLink>();
        linksList5.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList5a = linksList5;
        thisMissionDialogueNodesList.Add(new DialogueNode(0, dialogueText5, false, linksList5a, ednellePortraitLocation, ednelleName, 3));
        dialogueCounter++;

        // Choice node, built when dialogueCounter reads 6 because the counter has advanced once
        // per node so far. Its targets are +1 = 7 (the failure text), +2 = 8 (lockpick) and +3 = 9
        // (bash), matching the order of the three nodes added after it.
        string dialogueText7 = string.Empty;                   //Player - Dialogue Choice
        List<DialogueLink> linksList6 = new List<DialogueLink>();
        linksList6.Add(new DialogueLink(dialogueCounter + 1, "Get Moving"));
        // Threshold from GetDialogueSkillCheckValue(3, 1), the same call used by the Crafting
        // option in the door encounter.
        linksList6.Add(new DialogueLink((dialogueCounter + 2), "[Bypass] Lockpick the gate", new DialogueAdvantageRequisite(1, 3, GetDialogueSkillCheckValue(3, 1), advantageTypeRequisite.basic)));
        // Unlike the other gated options, the threshold here is the literal 8 rather than a
        // computed skill check value.
        linksList6.Add(new DialogueLink((dialogueCounter + 3), "[Prowess] Bash the gate", new DialogueAdvantageRequisite(0, 1, 8, advantageTypeRequisite.basic)));
        List<DialogueLink> linksList6a = linksList6;
        DialogueNode futureRedLightDialogueNode7 = new DialogueNode(dialogueCounter, dialogueText7, true, linksList6a, protagonistPortraitLocation, protagonistName, 0);
        thisMissionDialogueNodesList.Add(futureRedLightDialogueNode7);
        dialogueCounter++;

        // Reached from Get Moving. It has no links and no effects, so nothing follows it.
        string dialogueText8 = "<color=cyan>[Being on the other side of that gate would make things easier, but you aren't strong enough to bash through or skilled enough to bypass the lock. Time to haul it.]</color>";
        List<DialogueLink> linksList7 = new List<DialogueLink>();
        DialogueNode redLightDialogueAfterFailStatCheck8 = new DialogueNode(dialogueCounter, dialogueText8, false, linksList7, protagonistPortraitLocation, protagonistName, 0);
        thisMissionDialogueNodesList.Add(redLightDialogueAfterFailStatCheck8);
        dialogueCounter++;

        string dialogueText9 = "<color=cyan>[You deftly pick the lock. Now it's a straight shot to the finish line.]</color>\n\n";
        List<DialogueLink> linksList8 = new List<DialogueLink>();
        // Lockpick outcome: no links, but two effects. The bash node below builds the same two
        // effects with identical arguments.
        List<DialogueEffect> effectsList9 = new List<DialogueEffect>();
        DialogueEffect triggerEventEffect9 = new DialogueEffect(false, 7, -1);
        effectsList9.Add(triggerEventEffect9);
        DialogueEffect advanceOutcomeDialogueEffect9 = new DialogueEffect(true, 8);
        effectsList9.Add(advanceOutcomeDialogueEffect9);
        DialogueNode goalDialogueNode9 = new DialogueNode(dialogueCounter, dialogueText9, false, linksList8, protagonistPortraitLocation, protagonistName, 0, -1, effectsList9);
        thisMissionDialogueNodesList.Add(goalDialogueNode9);
        dialogueCounter++;

        string dialogueText10 = "<color=cyan>[You alternate kicks with throwing your shoulder against the gate. Gives on the fourth go, but you've sustained minor damage and made a lot of noise.]</color>\n\n";
        List<DialogueLink> linksList9 = new List<DialogueLink>();
        List<DialogueEffect> effectsList10 = new List<DialogueEffect>();
        // The only effect unique to the bash route; the other two match the lockpick node's.
        DialogueEffect minorDamageEffect10 = new DialogueEffect(false, false, 1, 15, 0);
        effectsList10.Add(minorDamageEffect10);
        DialogueEffect triggerEventEffect10 = new DialogueEffect(false, 7, -1);
        effectsList10.Add(triggerEventEffect10);
        DialogueEffect advanceOutcomeDialogueEffect10 = new DialogueEffect(true, 8);
        effectsList10.Add(advanceOutcomeDialogueEffect10);
        DialogueNode AlternativeGoalDialogueNode10 = new DialogueNode(dialogueCounter, dialogueText10, false, linksList9, protagonistPortraitLocation, protagonistName, 0, -1, effectsList10);
        thisMissionDialogueNodesList.Add(AlternativeGoalDialogueNode10);
        dialogueCounter++;


        MissionDialogue thisMissionDialogue = new MissionDialogue(thisMissionDialogueNodesList, cameraStartPosition, cameraStartRotation, true, true, false, true);
        return thisMissionDialogue;
    }

    /// <summary>
    /// Builds the alley meeting. It picks a speaking criminal from the current level's criminal
    /// list, moves that criminal toward the front, and uses their name, portrait and gender
    /// throughout the lines. It then ends on a three-way choice whose gated outcomes attach
    /// effects. It throws if the criminal list is empty, if no speaker position is returned, or if
    /// the gender value is not a valid index into the pronoun arrays.
    /// </summary>
    public MissionDialogue GetBlackmailPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {
        // Node ids follow list order from 0, as in the door encounter.
        int dialogueCounter = 0;

        List<DialogueNode> thisMissionDialogueNodesList = new List<DialogueNode>();
        string protagonistPortraitLocation = "CharacterPortraits/ProtagonistPortrait";
        string protagonistName = gameDataScript.allAlliesContainerList[0].characterName;         //The protagonist - which is us
        string senatorPortraitLocation = "CharacterPortraits/Mila Kelly";
        string senatorName = "Mila Kelly";

        // Alias of gameDataScript.currentLevelCriminalContainerList, not a copy.
        List<CharacterContainer> currentLevelCharacterContainerList = gameDataScript.currentLevelCriminalContainerList;

        // Must-have list with a single entry, 1. Its Count is what the log below reports as the
        // number of speakers required.
        List<int> mustHaveIndexList2a = new List<int>();
        mustHaveIndexList2a.Add(1);
        List<int> firstListOfMustHaves2 = mustHaveIndexList2a;

        List<int> mustNotHaveIndexList2a = new List<int>();
        mustNotHaveIndexList2a.Add(-1);
        List<int> firstListOfMustNotHaves2 = mustNotHaveIndexList2a;

        // The gang number is taken from the criminal at index 0, so the list must not be empty.
        // The -1 must-not-have list and cmtsIn are passed unchanged.
        List<int> speakerPositionsList2 = GetSpeakerPositions(currentLevelCharacterContainerList[0].gangNo, currentLevelCharacterContainerList, firstListOfMustHaves2, firstListOfMustNotHaves2, cmtsIn, false);
        // The result replaces the earlier list. Its first entry is read next as the hitman's
        // position, so an empty result throws.
        speakerPositionsList2 = MoveSpeakersToStartOfCriminalContainerList(speakerPositionsList2, currentLevelCharacterContainerList);            //The first speaker must be at position 0

        // Index into currentLevelCharacterContainerList. It supplies the name, portrait and
        // gender, and is passed as the extra argument on every node the hitman speaks.
        int hitmanPosition = speakerPositionsList2[0];
        string hitName = currentLevelCharacterContainerList[hitmanPosition].characterName;
        string hitPortraitLocation = currentLevelCharacterContainerList[hitmanPosition].portraitLocation;
        // The gender value is used as the index into all four Enums pronoun arrays below.
        int hitGender = currentLevelCharacterContainerList[hitmanPosition].gender;
        // Pronouns are looked up once and inserted into the narration. dialogueText6 and
        // dialogueText12 also index the arrays directly with hitGender, which gives the same
        // words.
        string possessivePronounLower = Enums.possessivePronounsLower[hitGender];
        string possessivePronounUpper = Enums.possessivePronounsUpper[hitGender];
        string personalPronounLower = Enums.personalPronounsLower[hitGender];
        string personalPronounUpper = Enums.personalPronounsUpper[hitGender];


        Debug.Log(("MissionDialogueDatabase.BlackmailPreMissionDialogue. hitman position: ") + hitmanPosition);

        Vector3 cameraStartPosition = new Vector3(31.82f, 9f, -17.94f);       //x35, y18
        // A yaw of 270 gives this encounter a different facing from the other two, which both use
        // 0.
        Vector3 cameraStartRotation = new Vector3(45f, 270f, 0);

        // Logs the criminal count next to firstListOfMustHaves2.Count, which is 1 here.
        Debug.Log("MissionDialogueDatabase.GetGraveRobbersPreMissionDialogue. Number of enemies in current level list: " +
            gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " +
            firstListOfMustHaves2.Count);

        string dialogueText0 = "<color=cyan>[Needles and vials snap underfoot, throwing up sharp counterpoints to the muffled bass booms coming from clubs where anything can be had at bargain bin prices. Vicious looking dealers and shark smile pimps blend into the grimy neon background as you pass. Harlan Row is a great place for the whole family, if you happen to be the Manson family.]</color>";          //Entering the meeting at the alley
        List<DialogueLink> linksList0 = new List<DialogueLink>();
        linksList0.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList0a = linksList0;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText0, false, linksList0a, protagonistPortraitLocation, protagonistName, 0));
        dialogueCounter++;

        string dialogueText1 = "<color=cyan>[You have to double take it. You're almost certain the woman is Senator Mila Kelly, a forward thinking politico, widely considered among the most severe opponents of corruption in Reiker. Until now, that is.]</color>";
        List<DialogueLink> linksList = new List<DialogueLink>();
        linksList.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList1a = linksList;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText1, false, linksList1a, protagonistPortraitLocation, protagonistName, 0));
        dialogueCounter++;


        string dialogueText2 = "Pictures and film first.\n\n<color=cyan>[An attempt to maintain control. Should you find yourself meeting this merry band of cut throats in an out-of-the-way alley on the wrong side of town, control is a thing you've lost a long time ago.]</color>";
        List<DialogueLink> linksList2 = new List<DialogueLink>();
        linksList2.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList2a = linksList2;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText2, false, linksList2a, senatorPortraitLocation, senatorName, 3));
        dialogueCounter++;


        string dialogueText3 = "Not gonna happen. C'mon, Senator. We coached you on how this plays. Stick to the script. Let's see the green.";
        List<DialogueLink> linksList3 = new List<DialogueLink>();
        linksList3.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList3a = linksList3;
        // Hitman nodes pass hitmanPosition after the int that follows the speaker name. The other
        // nodes in this method omit it, or pass -1 when they carry effects.
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText3, false, linksList3a, hitPortraitLocation, hitName, 1, hitmanPosition));
        dialogueCounter++;

        string dialogueText5 = "At least show me you have them.";          
        List<DialogueLink> linksList5 = new List<DialogueLink>();
        linksList5.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList5a = linksList5;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText5, false, linksList5a, senatorPortraitLocation, senatorName, 3));
        dialogueCounter++;

        // Five pronoun slots, each picked by hitGender from the matching upper or lower case
        // array.
        string dialogueText6 = "<color=cyan>[The plumber shrugs, raises " + Enums.possessivePronounsLower[hitGender] +
            " hand. Between thumb and forefinger is a small plastic cylinder." + Enums.possessivePronounsUpper[hitGender] +
            " fingers dance and the container disappears. " + personalPronounUpper + " puts on a grin that doesn't go with " +
            possessivePronounLower + " deadpan eyes, draws a sealed envelope from " +
            possessivePronounLower + " trench coat, runs a finger down the seal, pulls out a stack of photos.]</color>";          
        List<DialogueLink> linksList6 = new List<DialogueLink>();
        linksList6.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList6a = linksList6;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText6, false, linksList6a, hitPortraitLocation, hitName, 1, hitmanPosition));
        dialogueCounter++;

        string dialogueText7 = "<color=cyan>[The assassin scopes the first, flicks to the next, raises an eyebrow, throws a leer at the senator.]</color>\n\nUnconventional. Energetic. You've got my vote, Senator.";          
        List<DialogueLink> linksList7 = new List<DialogueLink>();
        linksList7.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList7a = linksList7;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText7, false, linksList7a, hitPortraitLocation, hitName, 1, hitmanPosition));
        dialogueCounter++;

        string dialogueText8 = "<color=cyan>[The anger starts in her eyes, spreading out, darkening cheeks, causing her jaw to clamp tight enough to shatter teeth.]</color>\n\nPut them away. Now.";          
        List<DialogueLink> linksList8 = new List<DialogueLink>();
        linksList8.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList8a = linksList8;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText8, false, linksList8a, senatorPortraitLocation, senatorName, 3));
        dialogueCounter++;

        string dialogueText9 = "<color=cyan>[The assassin goes for the third image.]</color>";
        List<DialogueLink> linksList9 = new List<DialogueLink>();
        linksList9.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList9a = linksList9;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText9, false, linksList9a, hitPortraitLocation, hitName, 1, hitmanPosition));
        dialogueCounter++;

        string dialogueText11 = "Keep pushing and I'll pull the plug on this, consequences be damned. That's a conversation you do not want to have with your boss. From what I hear, he doesn't buy into the 'don't shoot the messenger' ideology.";
        List<DialogueLink> linksList11 = new List<DialogueLink>();
        linksList11.Add(new DialogueLink((dialogueCounter + 1)));
        List<DialogueLink> linksList11a = linksList11;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText11, false, linksList11a, senatorPortraitLocation, senatorName, 3));
        dialogueCounter++;

        string dialogueText12 = "<color=cyan>[It's the assassin's turn to bridle. " + Enums.possessivePronounsUpper[hitGender] + 
            " interpretation of the emotion is sullen and cold. " + Enums.personalPronounsUpper[hitGender] + " slides the photos back. The Senator passes a white envelope, gets the brown one back.]</color>";          
        List<DialogueLink> linksList12 = new List<DialogueLink>();
        linksList12.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList12a = linksList12;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText12, false, linksList12a, hitPortraitLocation, hitName, 1, hitmanPosition));
        dialogueCounter++;

        string dialogueText15 = "I need to know there aren't any more... that it's over, that I won't have to spend another second in your loathsome presence.";
        List<DialogueLink> linksList15 = new List<DialogueLink>();
        linksList15.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList15a = linksList15;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText15, false, linksList15a, senatorPortraitLocation, senatorName, 3));
        dialogueCounter++;

        string dialogueText16 = "Let me put your mind at ease. There are, it isn't, and you will. You'll hear from us in a month. Maybe it's the same again, maybe it's a favour. We'll let you know.";
        List<DialogueLink> linksList16 = new List<DialogueLink>();
        linksList16.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList16a = linksList16;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText16, false, linksList16a, hitPortraitLocation, hitName, 1, hitmanPosition));
        dialogueCounter++;

        string dialogueText17 = "<color=cyan>[The assassin bobbles the envelope, as if weighing it, grins, turns, walks, calling out over " + possessivePronounLower + " shoulder.]</color>\n\nBe seeing you, Senator.";          
        List<DialogueLink> linksList17 = new List<DialogueLink>();
        linksList17.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList17a = linksList17;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText17, false, linksList17a, hitPortraitLocation, hitName, 1, hitmanPosition));
        dialogueCounter++;

        // Last scripted line before the choice; its +1 link leads into the choice node.
        string dialogueText18 = "<color=cyan>[Her hand enters the jacket empty, comes out around a piece. Looks like a move she's practised, but not nearly often enough. You'd have to be on first name, backslapping, birthday invite terms to start shooting in a situation like this and not end up bleeding out on the concrete.]</color>";
        List<DialogueLink> linksList18 = new List<DialogueLink>();
        linksList18.Add(new DialogueLink(dialogueCounter + 1));
        List<DialogueLink> linksList18a = linksList18;
        thisMissionDialogueNodesList.Add(new DialogueNode(dialogueCounter, dialogueText18, false, linksList18a, senatorPortraitLocation, senatorName, 3));
        dialogueCounter++;


        // Choice node. Counting from the first node at 0, it is node 15, so its targets are 16
        // (plain Attack), 17 (Firearms) and 18 (Presence), which are the three nodes added after
        // it in that order.
        string dialogueText21 = string.Empty;                   //Player - Dialogue Choice
        List<DialogueLink> linksList21 = new List<DialogueLink>();
        linksList21.Add(new DialogueLink(dialogueCounter + 1, "Attack!"));
        // Both gated options take their threshold from GetDialogueSkillCheckValue; the two calls
        // differ in both arguments.
        linksList21.Add(new DialogueLink((dialogueCounter + 2), "[Firearms] Fire at the Mafiosi", new DialogueAdvantageRequisite(1, 1, GetDialogueSkillCheckValue(1, 2), advantageTypeRequisite.basic)));
        linksList21.Add(new DialogueLink((dialogueCounter + 3), "[Presence] Distract the Mafiosi", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 1), advantageTypeRequisite.basic)));
        List<DialogueLink> linksList21a = linksList21;
        DialogueNode thisRedLightNode = new DialogueNode(dialogueCounter, dialogueText21, true, linksList21a, protagonistPortraitLocation, protagonistName, 0);
        thisMissionDialogueNodesList.Add(thisRedLightNode);
        dialogueCounter++;

        // Reached from Attack!; it has no links and no effects.
        string dialogueText22 = "<color=cyan>[The senator's lining up what is likely to be her first and last shot. You need to get involved, and fast.]</color>";
        List<DialogueLink> linksList22 = new List<DialogueLink>();
        DialogueNode redLightDialogueafterStatCheckresult22 = new DialogueNode(dialogueCounter, dialogueText22, false, linksList22, protagonistPortraitLocation, protagonistName, 0);
        thisMissionDialogueNodesList.Add(redLightDialogueafterStatCheckresult22);
        dialogueCounter++;

        string dialogueText23 = "<color=cyan>[You hastily draw a bead on the assassin, fire. The slug hits for minor damage. Congratulations, you are now the proud owner of the mafiosi's murderous, undivided attention.]</color>\n\n";
        List<DialogueLink> linksList23 = new List<DialogueLink>();
        List<DialogueEffect> effectsList23 = new List<DialogueEffect>();
        // Firearms outcome. Its first effect matches the Presence outcome's except for the last
        // argument: 3 here against -1 there. The second effect is passed hitmanPosition as its
        // last argument.
        DialogueEffect triggerEventAdvantageEffect23 = new DialogueEffect(true, false, 0, 0, 3);
        effectsList23.Add(triggerEventAdvantageEffect23);
        DialogueEffect triggerEventEffect23 = new DialogueEffect(true, true, 1, 33, hitmanPosition);
        effectsList23.Add(triggerEventEffect23);

        DialogueNode successDialogueNode23 = new DialogueNode(dialogueCounter, dialogueText23, false, linksList23, protagonistPortraitLocation, protagonistName, 0, -1, effectsList23);
        thisMissionDialogueNodesList.Add(successDialogueNode23);
        dialogueCounter++;

        string dialogueText24 = "<color=cyan>[You call the first thing that comes to mind, which happened to be 'frozen ham sandwich'. Not your finest moment, but you are now the proud owner of the mafiosi's murderously undivided attention.]</color>\n\n";
        List<DialogueLink> linksList24 = new List<DialogueLink>();
        List<DialogueEffect> effectsList24 = new List<DialogueEffect>();
        // The Presence outcome carries only this one effect.
        DialogueEffect triggerEventAdvantageEffect24 = new DialogueEffect(true, false, 0, 0, -1);
        effectsList24.Add(triggerEventAdvantageEffect24);

        DialogueNode failDialogueNode24 = new DialogueNode(dialogueCounter, dialogueText24, false, linksList24, protagonistPortraitLocation, protagonistName, 0, -1, effectsList24);
        thisMissionDialogueNodesList.Add(failDialogueNode24);
        dialogueCounter++;

        // Same four flags as the other two encounters.
        MissionDialogue thisMissionDialogue = new MissionDialogue(thisMissionDialogueNodesList, cameraStartPosition, cameraStartRotation, true, true, false, true);
        return thisMissionDialogue;
    }

    //minimumTeamSize of a DialogueAdvantageRequisite: the option is offered to a team of any size
    public static class advantageTypeRequisite
    {
        /// <summary>
        /// Every DialogueAdvantageRequisite built above passes this constant as its last argument.
        /// </summary>
        public const int basic = 1;
    }
}
