/*
 * Builds two scripted conversations as lists of dialogue nodes and wraps each list in a
 * MissionDialogue for the caller. Both methods work the same way. They look up where certain
 * allies sit in the current level team, with -1 meaning the ally is absent. They append nodes
 * under a counter that starts at 0 and rises by one per node, so each node's ID equals its
 * position in the list. Most links point at the counter plus one, so optional ally lines can be
 * added or left out and the chain still joins up. Decision nodes carry labelled links, some gated
 * by requisites, and each chosen link leads into its own branch of nodes.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MissionDialogueDatabase : MonoBehaviour
{
    //Sewers utility - get spare change

    public MissionDialogue GetSpareChangeNonCombatEncounter(int gangNoIn, CityMapTileScript cmtsIn)
    {
        // Lays out a narration node (0) and the beggar's request (1), then a four-way decision
        // (2), then four reply nodes (3 to 6), then the four branches in a fixed order: nothing,
        // €5, €50, €300. Allies present in the team add optional lines inside the branches. Those
        // extra lines move the IDs of every later branch, which is why the branch starts are found
        // through fixed trailing tags rather than through fixed IDs.
        List<DialogueNode> tempNodeList;
        tempNodeList = new List<DialogueNode>();
        string tempString = string.Empty;

        string protagonistPortraitString = "CharacterPortraits/ProtagonistPortrait";
        // Entry 0 of allAlliesContainerList is taken as the protagonist, so that list must not be
        // empty when this runs.
        string protagonistName = gameDataScript.allAlliesContainerList[0].characterName;
        string seniorPortrait = "CharacterPortraits/Oldman";
        string seniorName = "Pete Malone";

        //Insert allied vigilantes
        int catSmithLoc = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        // Each lookup returns an index into currentLevelAllyList, or -1 when that ally is not in
        // the team. The portrait and name of an ally line are read at that index, so an ally line
        // is only built after a != -1 check.
        int deSotoLoc = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int edgarLoc = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int helenaLoc = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int jeanLoc = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int solanaLoc = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        // These camera values are fixed for this scene and are passed straight to the
        // MissionDialogue built at the end.
        Vector3 cameraTargetLocation = new Vector3(17.85f, 6f, -25.3f);
        Vector3 cameraRotation = new Vector3(45f,45f,0f);

        //Node 0
        int tempNodeID = 0;
        //No skill 0
        tempString = "<color=cyan>[Life's simple in the gutter. A fancy car, a pile of letters tacked to the end of your name. None of these things matter. Here, you're predator or you're prey. The guy in Fort Debris is the latter. Forgotten by society, abandoned by luck, beaten by life. Trying to survive with a cardboard roof over his head.]</color>";
        List<DialogueLink> tempLinkList;
        tempLinkList = new List<DialogueLink>();
        // The counter is raised after each Add, so tempNodeID + 1 is always the ID of whichever
        // node gets appended next. Here that is the beggar's line at ID 1.
        tempLinkList.Add (new DialogueLink(tempNodeID + 1));
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
        tempNodeID++;
        //Node 1
        tempString = "Hey pal, I could really do with a few coins.";
        tempLinkList = new List<DialogueLink>();
        tempLinkList.Add (new DialogueLink(tempNodeID + 1));
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, seniorPortrait, seniorName, 3, -1, -1));
        tempNodeID++;
        //Node 2: Decision variables
        tempString = string.Empty;
        tempLinkList = new List<DialogueLink>();
        // Nothing optional comes before this point, so the targets are the fixed IDs 3, 4, 5 and
        // 6: the four reply nodes appended just below, in the same order as these options.
        tempLinkList.Add (new DialogueLink(tempNodeID + 1, "Give nothing"));
        // The third number of each requisite matches the euro amount in its label (5, 50, 300).
        // The matching DialogueEffect(10, amount) in each branch uses the same figure. An amount
        // changed here should be changed in all three places.
        tempLinkList.Add (new DialogueLink(tempNodeID + 2, "[Cash] Give €5", new DialogueAdvantageRequisite(2, 0,5, 1)));
        tempLinkList.Add (new DialogueLink(tempNodeID + 3, "[Cash] Give €50", new DialogueAdvantageRequisite(2, 0,50, 1)));
        tempLinkList.Add (new DialogueLink(tempNodeID + 4, "[Cash] Give €300", new DialogueAdvantageRequisite(2, 0,300, 1)));
        // The true flag is set only on the decision nodes in these methods. Their text is empty
        // because the labels on the links supply the choices.
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, true, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
        tempNodeID++;
        //Displayed reply node: 3
        DialogueNode nodeA = new DialogueNode(true,1,0,4);
        tempNodeList.Add(nodeA);
        // The counter is still raised even though the reply node gets no ID from it. Without this
        // step, every later ID and every tempNodeID + 1 link would be off by one from the node's
        // list position.
        tempNodeID++;
        //Displayed reply node: 4
        DialogueNode nodeB = new DialogueNode(true,1,1,5);
        tempNodeList.Add(nodeB);
        tempNodeID++;
        //Displayed reply node: 5
        DialogueNode nodeD = new DialogueNode(true,1,2,6);
        tempNodeList.Add(nodeD);
        tempNodeID++;
        //Displayed reply node: 6
        DialogueNode nodeE = new DialogueNode(true,1,3,7);
        tempNodeList.Add(nodeE);
        tempNodeID++;
        //Displayed reply node: 7
        tempString = "<color=cyan>[Nothing changes in his face as you keep walking. You could be his thousandth non customer.]</color>";
        tempLinkList = new List<DialogueLink>();
        tempLinkList.Add (new DialogueLink(tempNodeID + 1));
        // The trailing 4 tags this as the start of the "Give nothing" branch, the node that reply
        // node 3 points to. This node always has ID 7, because nothing optional comes before it.
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, 4));
        tempNodeID++;

        //Displayed replies for Dilettane with Skills
        if (jeanLoc != - 1)
        {
            List<DialogueEffect> tempEffectListA = new List<DialogueEffect>();
            // In every ally effect in this method, the last value is 3 on Arcadi's lines and 2 on
            // Case's lines.
            DialogueEffect effectExpA = new DialogueEffect(15, -1, 3);
            tempEffectListA.Add(effectExpA);

            tempString = "I spent time on the streets after I moved to Reiker.\n\n<color=cyan>[Arcadi drops a note into the man's outstretched hands.]</color>\n\nStay away from the booze, comrade. Feels like it helps, but it doesn't.";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[jeanLoc].characterName,gameDataScript.currentLevelAllyList[jeanLoc].characterName, 0, -1, tempEffectListA, -1));
            tempNodeID++;
        }
        //Edgar
        if (edgarLoc != - 1)
        {
            // Edgar's offer and the protagonist's refusal are added together as a pair, so the
            // refusal never appears without the offer.
            tempString = "Hey, I don't have any cash or anything, but I could make you a great fire. Keep you toasty. Whadya say?\n\n<color=cyan>[He begins rummaging through his fireman's jacket. Probably looking for an incendiary.]</color>";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[edgarLoc].characterName,gameDataScript.currentLevelAllyList[edgarLoc].characterName, 0, -1, -1));
            tempNodeID++;
            tempString = "Edgar, I don't think that's a great idea. Lot of flammable stuff around here.";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
            tempNodeID++;
        }
        //Case
        if (catSmithLoc != - 1)
        {
            List<DialogueEffect> tempEffectListB = new List<DialogueEffect>();
            DialogueEffect effectExpB = new DialogueEffect(15, -1, 2);
            tempEffectListB.Add(effectExpB);

            tempString = "<color=cyan>[Case stops, gives you a nod to carry on, sits down next to the guy, starts talking.]</color>";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[catSmithLoc].characterName,gameDataScript.currentLevelAllyList[catSmithLoc].characterName, 0, -1, tempEffectListB, -1));
            tempNodeID++;
        }
        //Elena
        else if (solanaLoc != - 1)
        {
            // This is the else branch of the Case check, so Elena's line appears only when Case is
            // absent. The branch never adds more than one of these two lines.
            tempString = "<color=cyan>[Elena stops, looks into the homeless man's eyes for a long time, then moves on.]</color>";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[solanaLoc].characterName,gameDataScript.currentLevelAllyList[solanaLoc].characterName, 0, -1, -1));
            tempNodeID++;
        }

        // This closing node has an empty link list, which ends the "Give nothing" branch. Its ID
        // is 8 when no allies are present, and up to 12 when Arcadi, Edgar and Case are all
        // present.
        tempString = "<color=cyan>[Nothing more to do here. Time to get back]</color>";
        tempLinkList = new List<DialogueLink>();
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
        tempNodeID++;

        //No skill responses - 4
        List<DialogueEffect> tempEffectList5 = new List<DialogueEffect>();
        // The 5 here matches the €5 requisite on the decision node's second option.
        DialogueEffect effectExp1 = new DialogueEffect(10,5);
        tempEffectList5.Add(effectExp1);

        tempString = "<color=cyan>[He accepts the note with practised gratitude, stashes it inside his wind-breaker.]</color>";
        tempLinkList = new List<DialogueLink>();
        tempLinkList.Add (new DialogueLink(tempNodeID + 1));
        // The trailing 5 tags this as the €5 branch start that reply node 4 points to. Its ID
        // depends on how many ally lines the "Give nothing" branch received above.
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, seniorPortrait, seniorName, 3, -1, tempEffectList5, 5));
        tempNodeID++;

        // The €5 branch has no ally lines. This node ends it with an empty link list.
        tempString = "<color=cyan>[Nothing more to do here. Time to get back]</color>";
        tempLinkList = new List<DialogueLink>();
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
        tempNodeID++;

        //No skill responses - 5
        List<DialogueEffect> tempEffectList6 = new List<DialogueEffect>();
        // The 50 here matches the €50 requisite on the decision node's third option.
        DialogueEffect effectExp2 = new DialogueEffect(10,50);
        tempEffectList6.Add(effectExp2);

        tempString = "<color=cyan>[The man accepts the note with an animated mix of surprise and gratitude]</color>\n\nThank you, stranger. The city needs more people like you.";
        tempLinkList = new List<DialogueLink>();
        tempLinkList.Add (new DialogueLink(tempNodeID + 1));
        // The trailing 6 tags this as the €50 branch start that reply node 5 points to.
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, seniorPortrait, seniorName, 3, -1, tempEffectList6, 6));
        tempNodeID++;

        if (jeanLoc != - 1)
        {
            List<DialogueEffect> tempEffectListA = new List<DialogueEffect>();
            // The second value is 1 in both ally effects of the €50 branch and 3 in both ally
            // effects of the €300 branch.
            DialogueEffect effectExpA = new DialogueEffect(14, 1,3);
            tempEffectListA.Add(effectExpA);

            tempString = "I lived on the streets after I came here, but I am more suited to that life than our friend here. The money won't change the course of the man's life. But who knows, the sentiment might.";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[jeanLoc].characterName,gameDataScript.currentLevelAllyList[jeanLoc].characterName, 0, -1, tempEffectListA, -1));
            tempNodeID++;
        }

        if (catSmithLoc != - 1)
        {
            List<DialogueEffect> tempEffectListB = new List<DialogueEffect>();
            DialogueEffect effectExpB = new DialogueEffect(14, 1,2);
            tempEffectListB.Add(effectExpB);

            tempString = "Giving a guy a hand up. I like it.";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[catSmithLoc].characterName,gameDataScript.currentLevelAllyList[catSmithLoc].characterName, 0, -1, tempEffectListB, -1));
            tempNodeID++;
        }

        // This node ends the €50 branch, after any Arcadi or Case reactions.
        tempString = "<color=cyan>[Nothing more to do here. Time to get back]</color>";
        tempLinkList = new List<DialogueLink>();
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
        tempNodeID++;

        //No skill responses - 6
        List<DialogueEffect> tempEffectList7 = new List<DialogueEffect>();
        // The 300 here matches the €300 requisite on the decision node's fourth option.
        DialogueEffect effectExp3 = new DialogueEffect(10,300);
        tempEffectList7.Add(effectExp3);

        tempString = "<color=cyan>[He looks at the money for a beat. His eyes dart to you, then back to linger on the wad. Trying to figure it all out. You place the notes into his trembling hand.]</color>\n\nThis... this is a lot of money. You sure?";
        tempLinkList = new List<DialogueLink>();
        tempLinkList.Add (new DialogueLink(tempNodeID + 1));
        // The trailing 7 tags this as the €300 branch start that reply node 6 points to. Only this
        // branch goes on to the tip and the search of the car.
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, seniorPortrait, seniorName, 3, -1, tempEffectList7, 7));
        tempNodeID++;

        tempString = "I'm sure.";
        tempLinkList = new List<DialogueLink>();
        tempLinkList.Add (new DialogueLink(tempNodeID + 1));
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
        tempNodeID++;

        // The tip about the car leads through the optional Arcadi and Case reactions into the
        // outcome chosen by the roll below.
        tempString = "<color=cyan>[He rummages in his bedding. Comes up with a scrap of newspaper. A grainy picture of you with the bold headline 'Hero or Maniac?' hovering precariously over your head.]</color>\n\nI hear things. Heard about you. I see things too. Maybe I saw some of two of those survivalist assholes stashing equipment in the boot of this rusty old hot rod,  on the other side of the street.";
        tempLinkList = new List<DialogueLink>();
        tempLinkList.Add (new DialogueLink(tempNodeID + 1));
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, seniorPortrait, seniorName, 3, -1, -1));
        tempNodeID++;

        if (jeanLoc != - 1)
        {
            List<DialogueEffect> tempEffectListA = new List<DialogueEffect>();
            DialogueEffect effectExpA = new DialogueEffect(14, 3,3);
            tempEffectListA.Add(effectExpA);

            tempString = "I spent time on the streets after moving to Reiker. With the right intent and a fair wind, this money could change the course of this man's life";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[jeanLoc].characterName,gameDataScript.currentLevelAllyList[jeanLoc].characterName, 0, -1, tempEffectListA, -1));
            tempNodeID++;
        }

        if (catSmithLoc != - 1)
        {
            List<DialogueEffect> tempEffectListB = new List<DialogueEffect>();
            DialogueEffect effectExpB = new DialogueEffect(14, 3,2);
            tempEffectListB.Add(effectExpB);

            tempString = "You're either a saint or a fool, Sam. I'll let you know when I figure it out.";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[catSmithLoc].characterName,gameDataScript.currentLevelAllyList[catSmithLoc].characterName, 0, -1, tempEffectListB, -1));
            tempNodeID++;
        }

        // The roll is made while the dialogue is being built, not when the player reaches this
        // node. Only one of the two outcome nodes is ever added, so the result is fixed before the
        // player chooses anything.
        if (gameDataScript.CheckIfIntRollSucceeds(70))
        {
            List<DialogueEffect> tempEffectListC = new List<DialogueEffect>();
            // Each of the five effects uses the same leading flags and type 12, with a different
            // pair of values. They are all attached to the success node.
            DialogueEffect effectExp5 = new DialogueEffect(false, false, 12, 56,3);
            DialogueEffect effectExp6 = new DialogueEffect(false, false, 12, 6, 6);
            DialogueEffect effectExp7 = new DialogueEffect(false, false, 12, 126, 5);
            DialogueEffect effectExp8 = new DialogueEffect(false, false, 12, 116, 5);
            DialogueEffect effectExp9 = new DialogueEffect(false, false, 12, 86, 1);
            tempEffectListC.Add(effectExp5);
            tempEffectListC.Add(effectExp6);
            tempEffectListC.Add(effectExp7);
            tempEffectListC.Add(effectExp8);
            tempEffectListC.Add(effectExp9);

            tempString = "<color=cyan>[You make your way to the junker, without any real expectations. Turns out he's on point. You discover a considerable cache of equipment in the boot.]</color>";
            tempLinkList = new List<DialogueLink>();
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, tempEffectListC, -1));
            tempNodeID++;

        }

        else
        {
            // On a failed roll the outcome node carries no effects, so the €300 branch gives only
            // the narration.
            tempString = "<color=cyan>[You make your way to the rusted car, and find the trunk swinging open. No signs of it being forced. If there was equipment inside, it's gone now.]</color>";
            tempLinkList = new List<DialogueLink>();
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
            tempNodeID++;
        }

        // This is the last node appended, after whichever roll outcome was added.
        tempString = "<color=cyan>[Nothing more to do here. Time to get back]</color>";
        tempLinkList = new List<DialogueLink>();
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
        tempNodeID++;

        // The camera position and rotation chosen above are passed to MissionDialogue along with
        // the node list.
        MissionDialogue tempDialogue = new MissionDialogue(tempNodeList, cameraTargetLocation,cameraRotation, false,false,false, true, -1, -1);

        return tempDialogue;
    }

    //NonCombat Escort - Security Guard: Veneto_Ep2_Parks Conversation between Dilettane and Carmichael

    public MissionDialogue GetDilettanePostMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {
        // Builds the post-mission scene. It opens with a narration, adds at most one ally line,
        // then offers a decision between a skill-gated medicine option and a plain attempt. The
        // plain attempt ends at once. The medicine branch goes on through treatment and into the
        // reward nodes.
        List<DialogueNode> tempNodeList;
        tempNodeList = new List<DialogueNode>();
        string tempString = string.Empty;

        string protagonistPortraitString = "CharacterPortraits/ProtagonistPortrait";
        // As in the encounter above, entry 0 of allAlliesContainerList supplies the protagonist's
        // name.
        string protagonistName = gameDataScript.allAlliesContainerList[0].characterName;
        // Helena has a fixed portrait path. Ally portraits are built as "CharacterPortraits/" plus
        // the character's name, so a portrait resource must exist under that exact name.
        string helenaPortraitString = "CharacterPortraits/Helena";
        string helenaName = "Helena Carmichael";
        //Insert allied vigilantes
        int catSmithLoc = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        int deSotoLoc = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int edgarLoc = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int helenaLoc = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int jeanLoc = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int solanaLoc = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        // These camera values are set for this scene but are not among the arguments of the
        // MissionDialogue built at the end.
        Vector3 cameraTargetLocation = new Vector3(13.57f, 9f, -31.8f);
        Vector3 cameraRotation = new Vector3(45f,90f,0f);

        //Node 0
        int tempNodeID = 0;
        //No skill 0
        tempString = "<color=cyan>[Survivalists are down. Police and emergency services inbound. She's unhurt, but badly shell-shocked.]</color>";
        List<DialogueLink> tempLinkList;
        tempLinkList = new List<DialogueLink>();
        tempLinkList.Add (new DialogueLink(tempNodeID + 1));
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
        tempNodeID++;
        // Only the first present ally in the order helenaLoc, edgarLoc, jeanLoc, catSmithLoc gets
        // an approach line. If none is present, no node is added and node 0 links straight to the
        // decision node.
        if (helenaLoc != - 1)
        {
            // The ally's name is spliced into the narration, and the node is shown with that
            // ally's own portrait and name.
            tempString = "<color=cyan>[" + gameDataScript.currentLevelAllyList[helenaLoc].characterName + " approaches Helena slowly, speaking softly, trying to assure her.  She looks at her fallen body guard. Her face crumples and she starts wailing.]</color>";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[helenaLoc].characterName,gameDataScript.currentLevelAllyList[helenaLoc].characterName, 0, -1, -1));
            tempNodeID++;
        }
        else if (edgarLoc != - 1)
        {
            tempString = "<color=cyan>[" + gameDataScript.currentLevelAllyList[edgarLoc].characterName + " approaches Helena slowly, speaking softly, trying to assure her.  She looks at her fallen body guard. Her face crumples and she starts wailing.]</color>";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[edgarLoc].characterName,gameDataScript.currentLevelAllyList[edgarLoc].characterName, 0, -1, -1));
            tempNodeID++;
        }
        else if (jeanLoc != - 1)
        {
            tempString = "<color=cyan>[" + gameDataScript.currentLevelAllyList[jeanLoc].characterName + " approaches Helena slowly, speaking softly, trying to assure her.  She looks at her fallen body guard. Her face crumples and she starts wailing.]</color>";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[jeanLoc].characterName,gameDataScript.currentLevelAllyList[jeanLoc].characterName, 0, -1, -1));
            tempNodeID++;
        }
        else if (catSmithLoc != - 1)
        {
            tempString = "<color=cyan>[" + gameDataScript.currentLevelAllyList[catSmithLoc].characterName + " approaches Helena slowly, speaking softly, trying to assure her.  She looks at her fallen body guard. Her face crumples and she starts wailing.]</color>";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[catSmithLoc].characterName,gameDataScript.currentLevelAllyList[catSmithLoc].characterName, 0, -1, -1));
            tempNodeID++;
        }

        //Node 2: Decision variables
        tempString = string.Empty;
        tempLinkList = new List<DialogueLink>();
        // The targets are relative to the decision node's ID, so they stay right whether or not an
        // approach line came before it. For example, with an approach line the decision node is 2,
        // this option goes to 4 (the medicine branch) and the plain attempt goes to 3. Without
        // one, the IDs are 1, 3 and 2. The medicine branch must therefore be appended right after
        // the failure node.
        tempLinkList.Add (new DialogueLink(tempNodeID + 2, "[Medicine] Help the bodyguard", new DialogueAdvantageRequisite(1, 5,GetDialogueSkillCheckValue(5, 1), 1)));
        // This option goes to the node appended immediately after the decision node.
        tempLinkList.Add (new DialogueLink(tempNodeID + 1, "Attempt to help the bodyguard"));
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, true, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
        tempNodeID++;

        //Node 1 (if Skill 0 selected)
        tempString = "<color=cyan>[His wounds are severe and complex. Your intervention would be more likely to worsen his situation. Sirens getting close. It's not particularly likely he will survive, but you hope he does.]</color>";
        tempLinkList = new List<DialogueLink>();
        // An empty link list makes the plain attempt end the conversation here, so it never
        // reaches the effects or the payment further down.
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
        tempNodeID++;
        //Exposition if a doctor is present
        if (deSotoLoc != - 1)
        {
            // If DeSoto is present, the medicine branch is two DeSoto lines; if not, it is one
            // protagonist line. Each path links on by tempNodeID + 1 into the shared ending below.
            tempString = "<color=cyan>[DeSoto rapidly inspects his wounds.]</color>\n\nMost immediate problem is major blood loss. He's in severe hypovolemic shock. Airway's clear. Breathing suggests a collapsed lung. Sam, help me elevate his torso, and keep pressure on the wound on his upper chest, until I can get gauze on it.";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[deSotoLoc].characterName,gameDataScript.currentLevelAllyList[deSotoLoc].characterName, 0, -1, -1));
            tempNodeID++;
            tempString = "<color=cyan>[DeSoto swiftly treats the most serious wound, then moves on to the others. You set to work stabilising his blood pressure with an IV.]</color>\n\nHe's as close to stable as we can get him. I'd give him an even chance.";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[deSotoLoc].characterName,gameDataScript.currentLevelAllyList[deSotoLoc].characterName, 0, -1, -1));
            tempNodeID++;
        }
        else
        {
            // This is the no-doctor path: a single narration node takes the place of DeSoto's two
            // lines.
            tempString = "<color=cyan>[You apply pressure and gauze to the most serious wound, then set to work on the others and finally, try to stabilise his blood pressure with an IV. Best you can do in the situation. Hopefully it will be enough.]</color>";
            tempLinkList = new List<DialogueLink>();
            tempLinkList.Add (new DialogueLink(tempNodeID + 1));
            tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
            tempNodeID++;
        }

        List<DialogueEffect> tempEffectList = new List<DialogueEffect>();
        // This effect is reached only through the medicine branch, because the failure node has no
        // links.
        DialogueEffect effectExp = new DialogueEffect(9,1);
        tempEffectList.Add(effectExp);

        tempString = "<color=cyan>[For a change, the approaching siren doesn't evoke images of manacles and orange jump suits. Thankfully, the ambulance arrives first. Paramedics exit, catch sight of you, stiffen, then relax as you brief them on the wounds and treatment. As you turn to leave, Helena rushes forward. Face ashen with recent terror, but calmer than before.]</color>\n\nEvery thing's going to be okay.";
        tempLinkList = new List<DialogueLink>();
        tempLinkList.Add (new DialogueLink(tempNodeID + 1));
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, tempEffectList, -1));
        tempNodeID++;

        List<DialogueEffect> tempEffectList2 = new List<DialogueEffect>();
        // This effect is attached to Helena's line, which follows the ambulance narration in the
        // medicine branch.
        DialogueEffect effectExp2 = new DialogueEffect(11,200);
        tempEffectList2.Add(effectExp2);

        tempString = "<color=cyan>[She pushes a wad of cash into your hand.]</color>\n\nYou risked everything help us. Please take this.";
        tempLinkList = new List<DialogueLink>();
        tempLinkList.Add (new DialogueLink(tempNodeID + 1));
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, helenaPortraitString, helenaName, 3, -1, tempEffectList2, -1));
        tempNodeID++;

        tempString = "Thank you, Helena.";
        tempLinkList = new List<DialogueLink>();
        // An empty link list ends the medicine branch here.
        tempNodeList.Add(new DialogueNode(tempNodeID, tempString, false, tempLinkList, protagonistPortraitString, protagonistName, 0, -1, -1));
        tempNodeID++;

        // This overload takes the node list and flags but no camera vectors.
        MissionDialogue tempDialogue = new MissionDialogue(tempNodeList, true, false, true,true, -1, -1);

        return tempDialogue;
    }
}
