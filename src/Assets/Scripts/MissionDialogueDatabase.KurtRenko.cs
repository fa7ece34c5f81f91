/*
 * Builds two post-combat conversations for the Kurt Renko mission as MissionDialogue objects.
 * GetKurtRenkoPostCombat scripts Elena Furey confronting Renko, and GetKurtRenkoPostCombatNoElena
 * builds only the reward nodes, with no Elena lines. Both methods read the protagonist, team slots
 * and speaking criminal from gameDataScript, then append DialogueNode objects to a list in which
 * each node's id equals its index, since links are written as offsets from the current id. In the
 * Elena scene a reputation check and two player choices branch the talk. Every path there
 * converges on two routing-style nodes, then the €1500 retainer node, then an intel node picked
 * from what gameDataScript reports as still available.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;			//.NET (System.XML)
using System.IO;			//.NET (System.IO)
using ES2Types;             //Easy Save
using ES2Internal;          //Easy Save

public partial class MissionDialogueDatabase : MonoBehaviour {

    /// <summary>
    /// Builds a twenty-node scene, ids 0 to 19. Elena's interrogation of Renko runs first, then two
    /// player choices whose paths all meet at node 16, then the retainer and intel nodes.
    /// </summary>
    public MissionDialogue GetKurtRenkoPostCombat(int gangNoIn, CityMapTileScript cmtsIn, List<int> additionalCharCriminalIdsIn = null)
    {
        // Every increment of currDialogueNode below is paired with exactly one Add, so each node's
        // id equals its index in this list. Links are written as currDialogueNode plus an offset,
        // so inserting or removing a node shifts every later link target.
        List<DialogueNode> dialogueNodeList = new List<DialogueNode>();
        string protagonistPortraitStringPath = "CharacterPortraits/ProtagonistPortrait";
        // The protagonist's display name comes from the first entry of allAlliesContainerList, so
        // that list must not be empty.
        string protagonistCharacterName = gameDataScript.allAlliesContainerList[0].characterName;
        //Character preferences
        List<CharacterContainer> currentLevelCriminalContainerList = gameDataScript.currentLevelCriminalContainerList;
        int jackM = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        int ejM = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int thomasM = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int markM = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int nazIrM = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int elenaF = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        List<int> requiredSpeakersListCriminalIDs = new List<int> { 0 };
        List<int> requiredSpeakersListAllyIDs = new List<int> { 4 };

        // The gang number is read from the first entry of currentLevelCriminalContainerList, so an
        // empty enemy list throws here before any node is built. One criminal id and one ally id
        // are requested as speakers.
        List<int> speakersPositions = GetSpeakerPositions(gameDataScript.currentLevelCriminalContainerList[0].gangNo, gameDataScript.currentLevelCriminalContainerList,
            requiredSpeakersListAllyIDs, requiredSpeakersListCriminalIDs, cmtsIn, false);
        speakersPositions = MoveSpeakersToStartOfCriminalContainerList(speakersPositions, currentLevelCriminalContainerList);
        // The first returned position selects the criminal whose name and gender feed the Renko
        // nodes.
        int speaker1 = speakersPositions[0];

        int enemyBossId = currentLevelCriminalContainerList[speakersPositions[speaker1]].criminalID;
        int enemyBossGender = currentLevelCriminalContainerList[speaker1].gender;
        string enemyBossName = currentLevelCriminalContainerList[speaker1].characterName;
        // Renko's nodes use this fixed portrait path, while the displayed name comes from the
        // selected list entry.
        string dangerousCriminalStringPath = "CharacterPortraits/SurvivalistPortraits/SurvivalistLieutenant3";
        // Gender is used directly as an index into the pronoun arrays, so it must lie within their
        // bounds.
        string enemyBossPronoun = Enums.personalPronounsUpper[enemyBossGender];
        string enemyBossPossessivePronoun = Enums.possessivePronounsLower[enemyBossGender];

        Vector3 kennyMidFightPos = new Vector3(27.4f, 6.0f, -17.2f);
        Vector3 kennyMidFightForward = new Vector3(45.0f, 0, 0);

        Debug.Log("MissionDialogueDatabase.KurtRenkoPreMissionDialogue. Number of enemies in current level list: " +
            gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requiredSpeakersListCriminalIDs.Count);

        int currDialogueNode = 0;

        #region preDialogue

        //Activate victory
        DialogueEffect activateVictoryEffect = new DialogueEffect(25, -1);
        // A fresh list is created before each node that carries effects, rather than this one
        // being cleared, so a list already handed to an earlier node is never touched by later Add
        // calls.
        List<DialogueEffect> dialogueEffectsList = new List<DialogueEffect>();
        dialogueEffectsList.Add(activateVictoryEffect);

        string dialogueText = "<color=cyan>[Renko slaps the empty holster at his waist, curses, scrambles to his feet. Half way up, Elena Furey catches him with a roundhouse kick. The blow breaks his nose and rolls him on his back.]</color>";
        // Node 0 shows Renko's portrait and name, carries the victory effect and links to node 1.
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, dangerousCriminalStringPath, enemyBossName, 1, 0, dialogueEffectsList));
        #region p1

        // The portrait path is the folder plus Elena's character name, so her portrait asset must
        // be named exactly like the character. elenaF must be a valid index into
        // currentLevelAllyList or this line throws.
        string elenaPortraitStringPath = "CharacterPortraits/" + gameDataScript.currentLevelAllyList[elenaF].characterName;
        string elenaCharacterName = gameDataScript.currentLevelAllyList[elenaF].characterName;

        //Elena line 1
        currDialogueNode++;
        // Nodes 1 to 5 alternate between Elena and Renko, and each links only to the next id, so
        // this stretch has no branching.
        dialogueText = "<color=cyan>[He throws a punch. She slaps his fist aside, plants a knee on his chest, pushing the air out of his lungs.]</color>\n\nApril 2016. Highland park. The arms deal. Talk.";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, elenaPortraitStringPath, elenaCharacterName, 0, -1, -1));
        #endregion

        #region p2

        //Renko line 1
        currDialogueNode++;
        dialogueText = "<color=cyan>[He coughs, blood spluttering from his lips.]</color>\n\nYeah, it was my gig. What of it?";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, dangerousCriminalStringPath, enemyBossName, 1, 0, -1));

        #endregion

        #region p3

        //Elena line 2
        currDialogueNode++;
        dialogueText = "<color=cyan>[She leans forward, peels back her body armour at the neck.]</color>";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, elenaPortraitStringPath, elenaCharacterName, 0, -1, -1));
        #endregion

        #region p4

        //Renko line 2
        currDialogueNode++;
        dialogueText = "You hunted me down because someone under my command shot you? Get a fucking hobby.";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, dangerousCriminalStringPath, enemyBossName, 1, 0, -1));
        #endregion

        #region p5

        //Elena line 3
        currDialogueNode++;
        dialogueText = "This isn't the only blood you took from me.\n\n<color=cyan>[Her hands encircle his neck. Renko's eyes widen. He starts to struggle.]</color>";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, elenaPortraitStringPath, elenaCharacterName, 0, -1, -1));
        #endregion

        #endregion

        #region Choice 1
        // Node 6 is a choice node, with true as its third argument and empty text. Its labelled
        // links go to node 7 (6 + 1, Stop Elena) or node 12 (6 + 6, Leave Renko), and the second
        // skips the whole intervention branch.
        currDialogueNode++;
        dialogueText = "";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, true, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1, "Stop Elena"), new DialogueLink(currDialogueNode + 6, "Leave Renko to his fate") }, protagonistPortraitStringPath, protagonistCharacterName, 0, -1, -1));
        #endregion

        #region k1

        //Protagonist line 1 option 1
        currDialogueNode++;
        dialogueText = "Elena, stop!";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, protagonistPortraitStringPath, protagonistCharacterName, 0, -1, -1));
        #endregion

        #region k2

        // Node 8 always gets exactly one of the two lines below, so ids stay aligned whichever
        // branch runs.
        currDialogueNode++;
        // The test is strictly greater than 10. At a reputation of exactly 10 the player gets the
        // harsher line and its effect; at 10.5 the player gets the milder line with no effect.
        if (GetPlayerReputation() > 10f)
        {
            //Elena line 1 option 1
            dialogueText = "Don't get in my way, Sam. I need this.";
            dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, elenaPortraitStringPath, elenaCharacterName, 0, -1, -1));

        }
        else
        {
            // A player at reputation 10 or below who then picks the drag option at node 9 passes
            // through two nodes carrying the same DialogueEffect(15, -4, 0): this node and node
            // 10.
            dialogueEffectsList = new List<DialogueEffect>();
            DialogueEffect regenerateHealthEffect = new DialogueEffect(15, -4, 0);
            dialogueEffectsList.Add(regenerateHealthEffect);

            dialogueText = "Don't be a fucking hypocrite, Sam. How many death warrants have you signed?";
            dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, elenaPortraitStringPath, elenaCharacterName, 0, -1, dialogueEffectsList));
        }
        
        #endregion

        #region Choice 2
        // Node 9 offers a second choice. Adding 1 reaches node 10, dragging Elena off; adding 3
        // reaches node 12, the same target as the leave option at node 6.
        currDialogueNode++;
        dialogueText = "";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, true, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1, "Drag Elena off Renko"), new DialogueLink(currDialogueNode + 3, "Leave Renko to his Fate") }, protagonistPortraitStringPath, protagonistCharacterName, 0, -1, -1));
        #endregion

        #region Drag Elena

        currDialogueNode++;

        // This effect list belongs to node 10, which is reached only through the drag option.
        dialogueEffectsList = new List<DialogueEffect>();
        DialogueEffect regenerateHealthEffect3 = new DialogueEffect(15, -4, 0);
        dialogueEffectsList.Add(regenerateHealthEffect3);

        dialogueText = "<color=cyan>[You rush forward to pull her off Renko. She frees a hand from his throat, draws an SMG, aims it at your chest.]</color>\n\nDon't want to kill you, Sam. Don't make me.";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, protagonistPortraitStringPath, protagonistCharacterName, 0, -1, dialogueEffectsList));

        currDialogueNode++;
        dialogueText = "<color=cyan>[You're going to have to take her at her word. Only other option would be to shoot her. You back off, leaving Renko to his fate.]</color>\n\n";
        // Node 11 jumps +5 to node 16, skipping Elena's speech and the protagonist's reply in
        // nodes 12 to 15. The drag path therefore never reaches the effect on node 13.
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 5) }, protagonistPortraitStringPath, protagonistCharacterName, 0, -1, -1));
        #endregion

        #region Elena Speech K1

        // Nodes 12 to 15 form a straight chain, entered only through one of the two leave options.
        // Node 15 then links on to node 16.
        currDialogueNode++;
        dialogueText = "<color=cyan>[Her eyes locked on his, studying the contortions and shifting emotions on his face. His opposition becoming less co-ordinated, less forceful, less, and then no more.]</color>";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, elenaPortraitStringPath, elenaCharacterName, 0, -1, -1));

        currDialogueNode++;
        dialogueEffectsList = new List<DialogueEffect>();
        // This DialogueEffect(14, 7, 0) sits on node 13, so it applies only on paths where the
        // player leaves Renko to Elena.
        DialogueEffect enthraledEffect = new DialogueEffect(14, 7, 0);
        dialogueEffectsList.Add(enthraledEffect);

        dialogueText = "I... appreciate you not trying to stop me. I've done what I set out to do. I'm aware it won't fix anything, but maybe it will quiet some of the screaming in my soul.";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, elenaPortraitStringPath, elenaCharacterName, 0, -1, dialogueEffectsList));

        #endregion

        #region Protagonist Dialogue K1

        currDialogueNode++;
        dialogueText = "I'm sorry for what happened to you. Wish you'd told me. If you'd like to talk about it, I think it will help.";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, protagonistPortraitStringPath, protagonistCharacterName, 0, -1, -1));
        #endregion

        #region Elena Speech K2

        currDialogueNode++;
        dialogueText = "I need to deal with this by myself. I... I need some time. I'll check in soon and we'll finish this.\n\n";
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, elenaPortraitStringPath, elenaCharacterName, 0, -1, -1));
        #endregion

        #region Stray Bullet Escape - Elena Flees

        currDialogueNode++;
        // Node 16 uses a constructor that takes no id, text or links, and both the drag path and
        // the end of Elena's speech link here. Its last argument, 3, is the same value the
        // retainer node below passes as routingNodeIdIn.
        dialogueNodeList.Add(new DialogueNode(true, 3, 0, 3));

        #endregion

        #region No Responsibility For Senator's Safety

        currDialogueNode++;
        // Node 17 takes the same form. Its last argument, 2, matches the routingNodeIdIn of the
        // intel node that closes the scene.
        dialogueNodeList.Add(new DialogueNode(true, 1, 1, 2));


        currDialogueNode++;
        dialogueEffectsList = new List<DialogueEffect>();
        // The 1500 passed here and the €1500 in the text below are separate literals and must be
        // changed together.
        DialogueEffect renkoMarketReward = new DialogueEffect(11, 1500);
        dialogueEffectsList.Add(renkoMarketReward);

        dialogueText = "<color=cyan>[You take the mafia retainer meant for the survivalist, which amounts to €1500.]</color>";

        // Node 18 links to node 19, so the retainer node is followed by the body search.
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { new DialogueLink(currDialogueNode + 1) }, protagonistPortraitStringPath, protagonistCharacterName, 0, -1,
            dialogueEffectsList, routingNodeIdIn: 3));


        #region Renko Kennels Region Intel


        // The two availability checks differ only in their second argument and are tried in order,
        // so when both would pass, the boss-intel node is used. Each branch adds exactly one node,
        // id 19, with no links and routingNodeIdIn 2. Only the first two branches attach
        // DialogueEffect(26, 2).
        if (gameDataScript.CheckIfIntelIsAvailableAsADialogueReward(2, 6, false))
        {
            dialogueEffectsList = new List<DialogueEffect>();
            DialogueEffect intelGain = new DialogueEffect(26, 2);
            dialogueEffectsList.Add(intelGain);

            dialogueText = "<color=cyan>[You check Renko's body, and discover intel on a gang boss.]</color>";

            currDialogueNode++;

            dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { }, protagonistPortraitStringPath, protagonistCharacterName, 0, -1,
                dialogueEffectsList, routingNodeIdIn: 2));

            UnityEngine.Debug.Log("MissionDialogueDatabase.KenReinerPostCombat. Boss intel available");
        }
        else if (gameDataScript.CheckIfIntelIsAvailableAsADialogueReward(2, 2, false))
        {
            dialogueEffectsList = new List<DialogueEffect>();
            DialogueEffect intelGain = new DialogueEffect(26, 2);
            dialogueEffectsList.Add(intelGain);

            dialogueText = "<color=cyan>[You check Renko's body, and discover intel on a gang racket.]</color>";

            currDialogueNode++;

            dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { }, protagonistPortraitStringPath, protagonistCharacterName, 0, -1,
                dialogueEffectsList, routingNodeIdIn: 2));

            UnityEngine.Debug.Log("MissionDialogueDatabase.KenReinerPostCombat. Racket intel available");
        }
        else
        {
            dialogueText = "<color=cyan>[You search Renko's body, but find no intel you weren't already aware of.]</color>";

            currDialogueNode++;

            dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { }, protagonistPortraitStringPath, protagonistCharacterName, 0, -1,
                routingNodeIdIn: 2));

            UnityEngine.Debug.Log("MissionDialogueDatabase.KenReinerPostCombat. No new intel available");
        }


        #endregion

        #endregion

        // The four boolean flags are the same as those used by the variant without Elena.
        MissionDialogue returnMissionDialogue = new MissionDialogue(dialogueNodeList, true, false, true, true);

        return returnMissionDialogue;
    }



    /// <summary>
    /// Builds a four-node scene, ids 0 to 3, with no Elena lines: two routing-style nodes, then the
    /// retainer reward, then a closing message about waiting around. It runs the same speaker
    /// lookup as the method above, so the same requirements for non-empty lists apply.
    /// </summary>
    public MissionDialogue GetKurtRenkoPostCombatNoElena(int gangNoIn, CityMapTileScript cmtsIn, List<int> additionalCharCriminalIdsIn = null)
    {
        List<DialogueNode> dialogueNodeList = new List<DialogueNode>();
        string protagonistPortraitStringPath = "CharacterPortraits/ProtagonistPortrait";
        string protagonistCharacterName = gameDataScript.allAlliesContainerList[0].characterName;
        //Character preferences
        List<CharacterContainer> currentLevelCriminalContainerList = gameDataScript.currentLevelCriminalContainerList;
        int jackM = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        int ejM = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int thomasM = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int markM = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int nazIrM = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int elenaF = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        List<int> requiredSpeakersListCriminalIDs = new List<int> { 0 };
        List<int> requiredSpeakersListAllyIDs = new List<int> { 4 };

        List<int> speakersPositions = GetSpeakerPositions(gameDataScript.currentLevelCriminalContainerList[0].gangNo, gameDataScript.currentLevelCriminalContainerList,
            requiredSpeakersListAllyIDs, requiredSpeakersListCriminalIDs, cmtsIn, false);
        speakersPositions = MoveSpeakersToStartOfCriminalContainerList(speakersPositions, currentLevelCriminalContainerList);
        int speaker1 = speakersPositions[0];

        int enemyBossId = currentLevelCriminalContainerList[speakersPositions[speaker1]].criminalID;
        int enemyBossGender = currentLevelCriminalContainerList[speaker1].gender;
        string enemyBossName = currentLevelCriminalContainerList[speaker1].characterName;
        string dangerousCriminalStringPath = "CharacterPortraits/SurvivalistPortraits/SurvivalistLieutenant3";
        string enemyBossPronoun = Enums.personalPronounsUpper[enemyBossGender];
        string enemyBossPossessivePronoun = Enums.possessivePronounsLower[enemyBossGender];

        Vector3 kennyMidFightPos = new Vector3(27.4f, 6.0f, -17.2f);
        Vector3 kennyMidFightForward = new Vector3(45.0f, 0, 0);

        Debug.Log("MissionDialogueDatabase.KurtRenkoPreMissionDialogue. Number of enemies in current level list: " +
            gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requiredSpeakersListCriminalIDs.Count);

        int currDialogueNode = 0;

        // Index 0 and index 1 are built with the same arguments as nodes 16 and 17 of the Elena
        // scene. Each Add is followed by an increment, so the next explicit id is 2.
        DialogueNode endOfMission1 = new DialogueNode(true, 3, 0, 3);
        dialogueNodeList.Add(endOfMission1);
        currDialogueNode++;

        DialogueNode endOfMission2 = new DialogueNode(true, 1, 1, 2);
        dialogueNodeList.Add(endOfMission2);
        currDialogueNode++;

        // The 1500 in this effect must stay in step with the €1500 in the text below.
        List<DialogueEffect> noResponsibilityRewardDialogueEffectsList = new List<DialogueEffect>();
        DialogueEffect renkoMarketReward = new DialogueEffect(11, 1500);
        noResponsibilityRewardDialogueEffectsList.Add(renkoMarketReward);

        string dialogueText = "<color=cyan>[Another dangerous criminal out of action. You take the mafia retainer meant for the survivalist, which amounts to €1500.]</color>";

        // Node 2 carries routingNodeIdIn 3 and an empty link list, unlike node 18 in the Elena
        // scene, which links on to the intel node.
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { }, protagonistPortraitStringPath,
            protagonistCharacterName, 0, -1, noResponsibilityRewardDialogueEffectsList, routingNodeIdIn: 3));

        currDialogueNode++;

        dialogueText = "<color=cyan>[You wait around, to see if whoever Reiner was waiting for shows up. Seems they either didn't show, or fled when they heard the gunfire.]</color>";
        // Node 3 carries routingNodeIdIn 2 and no links. Its 2 matches the last argument of
        // endOfMission2, just as node 2's 3 matches endOfMission1.
        dialogueNodeList.Add(new DialogueNode(currDialogueNode, dialogueText, false, dialogueLinksIn: new List<DialogueLink>() { }, protagonistPortraitStringPath,
            protagonistCharacterName, 0, -1, routingNodeIdIn: 2));

        MissionDialogue returnMissionDialogue = new MissionDialogue(dialogueNodeList, true, false, true, true);

        return returnMissionDialogue;
    }
}
