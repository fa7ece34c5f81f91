/*
 * Builds three scripted conversations as MissionDialogue objects: a post-mission standoff with De
 * Soto and Galligan, a post-mission exchange with Elena Furey, and the pre-mission scene where an
 * assassin corners Danny Burke. Each method fills a list of DialogueNode objects and gives each
 * one the current value of a running dialogueCount, which advances by one per added node.
 * DialogueLink targets are written as offsets from that counter, so a link's target is fixed by
 * how many nodes are added before it. Branching uses choice nodes whose links may carry a
 * DialogueAdvantageRequisite skill check, and a node built with an empty link list ends the
 * conversation. The player's name comes from the first entry of
 * gameDataScript.allAlliesContainerList, and the insurance scene also reads and reorders
 * gameDataScript.currentLevelCriminalContainerList before it picks the assassin.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MissionDialogueDatabase : MonoBehaviour{

    /// <summary>
    /// Get the dialogue occurring after De Soto goes rogue on a mission and someone needs to make their way back to the police station.
    /// </summary>
    public MissionDialogue GetDeSotoEncounterPostMissionDialogue(CityMapTileScript cmtsIn)
    {

        // Nodes 0 to 20 are built in order. The only branch is the choice at node 8, and both of
        // its paths rejoin at node 13, which then runs straight to the ending at node 20.
        Debug.Log("MissionDialogueManager.GetElenaFureyDialogue. Method called");

        // Order in this list matters. Each node takes its id from dialogueCount when it is
        // created, and links point at those ids. Adding or removing a node without adjusting the
        // offsets that cross it would move every later target.
        List<DialogueNode> dialogueNodeList = new List<DialogueNode>();

        // Emilia's portrait, position, speaker id and name are shared by all of her nodes, and
        // Galligan's nodes below also take their speaker id and position from these values.
        string portraitLocalGeneric = "CharacterPortraits/Emilia De Soto";
        int portraitPositionGeneric = 1;
        int speakerIDGeneric = 0;
        string speakerNameGeneric = "Emilia De Soto";

        string portraitLocalAllyUnit = "CharacterPortraits/Mike Galligan";
        int portraitPositionAllyUnit = 1;
        string speakerNameAllyUnit = "Mike Galligan";

        string portraitLocalPlayer = "CharacterPortraits/ProtagonistPortrait";
        int portraitPositionPlayer = 0;
        // Index 0 of allAlliesContainerList supplies the player's display name. Indexing an empty
        // list throws ArgumentOutOfRangeException, so the ally containers must already be filled
        // before this method runs.
        string speakerNamePlayer = gameDataScript.allAlliesContainerList[0].characterName;//Should be the vigilante name

        Vector3 cameraPositionIn = new Vector3(14, 9, -29);
        Vector3 cameraRotationIn = new Vector3(45.0f, 180, 0);

        // Running id counter. Each node is built with the current value and the counter is
        // incremented after the node is added, so a link of dialogueCount + 1 points at the next
        // node appended.
        int dialogueCount = 0;

        string emiliaBlurb = "<color=cyan>[Almost half a dozen survivalists sprawled on the ground. Blood streak graffiti, the shot out windows, and the shot up cruiser.]</color>" + "\n\n" +
            "Looks like a lot of paperwork.";
        List<DialogueLink> dl0 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        // Player-side nodes use the overload without a speaker id. Emilia and Galligan nodes pass
        // speakerIDGeneric before the portrait position.
        DialogueNode node0 = new DialogueNode(dialogueCount, emiliaBlurb, false, dl0, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node0);
        dialogueCount++;

        string saviorBlurb = "<color=cyan>[The distant siren wail is your only answer. You slowly turn to face your suspicions in the form of De Soto covering you, but do not raise your hands, because that would make you look guilty. Which you are.]</color>";
        List<DialogueLink> dl1 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node1 = new DialogueNode(dialogueCount, saviorBlurb, false, dl1, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node1);
        dialogueCount++;

        string emiliaBlurb0 = "I don't mind a little extra on your behalf. Put them up.";
        List<DialogueLink> dl2 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        // From here on Emilia's lines use the overload that also takes speakerIDGeneric, placed
        // between the speaker name and the portrait position.
        DialogueNode node2 = new DialogueNode(dialogueCount, emiliaBlurb0, false, dl2, portraitLocalGeneric, speakerNameGeneric, speakerIDGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node2);
        dialogueCount++;

        string saviorBlurb0 = "No.";
        List<DialogueLink> dl3 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node3 = new DialogueNode(dialogueCount, saviorBlurb0, false, dl3, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node3);
        dialogueCount++;


        string galliganBlurb = "You don't do it often, Emilia, but I think you're making a mistake.";
        List<DialogueLink> dl4 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        // Galligan's node uses his own portrait path and name, but the speaker id and portrait
        // position shared with Emilia's nodes.
        DialogueNode node4 = new DialogueNode(dialogueCount, galliganBlurb, false, dl4, portraitLocalAllyUnit, speakerNameAllyUnit, speakerIDGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node4);
        dialogueCount++;

        string emiliaBlurb1 = "<color=cyan>[She flexes her wounded shoulder, shifting the grip on the gun, seeking reprieve from its weight.]</color>" + "\n\nWhy are you doing this?";
        List<DialogueLink> dl5 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node5 = new DialogueNode(dialogueCount, emiliaBlurb1, false, dl5, portraitLocalGeneric, speakerNameGeneric, speakerIDGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node5);
        dialogueCount++;

        string saviorBlurb1 = "<color=cyan>[Guessing distance based on siren pitch and volume is an essential skills in this business. A minute, maybe two. No getting away after that.]</color>" + "\n\nFor roughly the same reasons you are.";
        List<DialogueLink> dl6 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node6 = new DialogueNode(dialogueCount, saviorBlurb1, false, dl6, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node6);
        dialogueCount++;

        string emiliaBlurb2 = "Then I'd say join the force. Don't go into detail on your practical experience....";
        List<DialogueLink> dl7 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node7 = new DialogueNode(dialogueCount, emiliaBlurb2, false, dl7, portraitLocalGeneric, speakerNameGeneric, speakerIDGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node7);
        dialogueCount++;

        // The choice node shows no body text, so only the labels of its two links are set for the
        // options.
        string presenceCheckMessage = string.Empty;//"Description message is blank"

        // With dialogueCount at 8, the plain option jumps to id 11 (nodes 11 and 12). The Presence
        // option goes to id 9 and is gated by a DialogueAdvantageRequisite whose check value comes
        // from GetDialogueSkillCheckValue(7, 1).
        List<DialogueLink> dl8 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 3, "Attempt to undermine her argument"),
            new DialogueLink(dialogueCount + 1, "[Presence] Undermine her argument", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 1), 1)) };

        // The true flag marks node 8 as the choice node. It has two outgoing links and no
        // narration of its own.
        DialogueNode node8 = new DialogueNode(dialogueCount, presenceCheckMessage, true, dl8, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node8);
        dialogueCount++;

        // Node 9 is the first node of the Presence branch. Its +1 link leads to node 10, which
        // carries the medpack effect.
        string saviorBlurb2 = "Maybe I'd be able to do something useful in 5 years, Emilia. Wouldn't have done you and Galligan a lot of good.";
        List<DialogueLink> dl9 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node9 = new DialogueNode(dialogueCount, saviorBlurb2, false, dl9, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node9);
        dialogueCount++;

        // The effect list is attached only to node 10. The medpack is therefore granted only on
        // the Presence path 8, 9, 10, and not on the path through nodes 11 and 12.
        DialogueEffect medPackEffect = new DialogueEffect(false, true, 14, 4, 1);//An ally on current level list with passed ID gets a medpack from their storage.
        // Logs the id field straight after construction, so the ally the medpack targets can be
        // checked in the console.
        Debug.Log("MissionDialogueDataBase. Effects ally id: " + medPackEffect.numberEnemiesAffectedOrID);
        List<DialogueEffect> evList = new List<DialogueEffect>();
        evList.Add(medPackEffect);


        //MedPack effect
        string saviorBlurb3 = "<color=cyan>[Your point, emphasised by the use of her first name, brings it the situation home, back foots her.]</color>" + "\n\nLook... we appreciate your help. We... we... wouldn't have lasted another round with those guys. But what you're doing is illegal.";
        // With dialogueCount at 10, the +3 link lands on id 13. It skips nodes 11 and 12 so the
        // Presence branch rejoins the shared line without replaying the plain argument.
        List<DialogueLink> dl10 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 3) };


        // This overload also takes the effect list and a trailing -1. The effects belong to this
        // node, so they apply only when node 10 is shown.
        DialogueNode node10 = new DialogueNode(dialogueCount, saviorBlurb3, false, dl10, portraitLocalGeneric, speakerNameGeneric, speakerIDGeneric, portraitPositionGeneric, evList, -1);
        dialogueNodeList.Add(node10);
        dialogueCount++;

        // Nodes 11 and 12 are reached only from the plain option at node 8. They run in sequence
        // and fall through to node 13, the same node the Presence branch jumps to.
        string saviorBlurb4 = "I put myself in danger to help you.";
        List<DialogueLink> dl11 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node11 = new DialogueNode(dialogueCount, saviorBlurb4, false, dl11, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node11);
        dialogueCount++;

        string emiliaBlurb4 = "We appreciate your help, but you're operating outside the law.";
        List<DialogueLink> dl12 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node12 = new DialogueNode(dialogueCount, emiliaBlurb4, false, dl12, portraitLocalGeneric, speakerNameGeneric, speakerIDGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node12);
        dialogueCount++;

        // Node 13 is the merge point for both branches of the choice at node 8. From here every
        // node links to the next id.
        string saviorBlurb5 = "In extreme circumstances, civic duty may put the citizen at odds with the law. Look around. We are in the midst of extreme circumstances.";
        List<DialogueLink> dl13 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node13 = new DialogueNode(dialogueCount, saviorBlurb5, false, dl13, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node13);
        dialogueCount++;

        string galliganBlurb1 = "<color=cyan>[DeSoto bites her lip, takes a few steps towards you, lowering the gun and her voice.]</color>" + "\n\nDamnit. You're impossible. You can walk....";
        List<DialogueLink> dl14 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node14 = new DialogueNode(dialogueCount, galliganBlurb1, false, dl14, portraitLocalGeneric, speakerNameGeneric, speakerIDGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node14);
        dialogueCount++;

        string saviorBlurb6 = "<color=cyan>[She's handing you a get out of jail free card. You take it.]</color>";
        List<DialogueLink> dl15 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node15 = new DialogueNode(dialogueCount, saviorBlurb6, false, dl15, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node15);
        dialogueCount++;

        // Nodes 16 to 20 alternate between the Emilia portrait and the player, each linking with
        // dialogueCount + 1.
        string galliganBlurb2 = "Hold it! Two conditions. One, you need to realise that what you are doing is fundamentally dangerous. Not to you, but to the people of the city. If you escalate the level of violence, the underworld will happily see your raise.";
        List<DialogueLink> dl16 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node16 = new DialogueNode(dialogueCount, galliganBlurb2, false, dl16, portraitLocalGeneric, speakerNameGeneric, speakerIDGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node16);
        dialogueCount++;

        string saviorBlurb7 = "It's understood. And?";
        List<DialogueLink> dl17 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node17 = new DialogueNode(dialogueCount, saviorBlurb7, false, dl17, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node17);
        dialogueCount++;

        string galliganBlurb3 = "Christ, I can't believe I'm saying this. You bring me in, so I can make sure things don't spiral out of control.";
        List<DialogueLink> dl18 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node18 = new DialogueNode(dialogueCount, galliganBlurb3, false, dl18, portraitLocalGeneric, speakerNameGeneric, speakerIDGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node18);
        dialogueCount++;


        string saviorBlurb8 = "<color=cyan>[Lot of risk in bringing a cop onboard, but not being shot or arrested would be good.]</color>" + "\n\nBe lying if I said I have no reservations, but I don't seem to have a choice.";
        List<DialogueLink> dl19 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node19 = new DialogueNode(dialogueCount, saviorBlurb8, false, dl19, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node19);
        dialogueCount++;

        // Node 20 is the last node, and no link points past it.
        string galliganBlurb4 = "You've got reservations? Shit. Get out of here before I change my mind.";
        List<DialogueLink> dl20 = new List<DialogueLink>();//No links. Dialogue finishes.
        DialogueNode node20 = new DialogueNode(dialogueCount, galliganBlurb4, false, dl20, portraitLocalGeneric, speakerNameGeneric, speakerIDGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node20);
        // After this increment dialogueCount is 21, which equals the number of nodes in the list.
        dialogueCount++;


        // This overload takes the node list and four flags only. The insurance scene further down
        // uses the overload that also takes a camera position and rotation.
        MissionDialogue mdOut = new MissionDialogue(dialogueNodeList, true, false, true,true);//This dialogue is overlaid.

        return mdOut;
    }

    ///<summary>
    ///Get the dialogue that occurs after Elena Furey encounter post battle (for instance, after she kills the Bikers).
    ///</summary>
    public MissionDialogue GetElenaFureyEncounterPostMissionDialogue(CityMapTileScript cmtsIn)
    {
        // Nodes are built from a prebuilt start node at index 0 through node 10. There is one
        // forward jump at node 4, and the conversation ends at node 10.
        Debug.Log("MissionDialogueManager.GetElenaFureyPostDialogue. Method called");

        List<DialogueNode> dialogueNodeList = new List<DialogueNode>();

        string portraitLocalGeneric = "CharacterPortraits/Elena Furey";
        int portraitPositionGeneric = 0;
        int speakerIDGeneric = 0;
        string speakerNameGeneric = "Elena Furey";

        string portraitLocalPlayer = "CharacterPortraits/ProtagonistPortrait";
        int portraitPositionPlayer = 0;
        // The player's name again comes from index 0 of allAlliesContainerList, so that list must
        // not be empty here.
        string speakerNamePlayer = gameDataScript.allAlliesContainerList[0].characterName;//Should be the vigilante name

        Vector3 cameraPositionIn = new Vector3(31.9f, 9, -33);
        Vector3 cameraRotationIn = new Vector3(45.0f, 270, 0);

        // Same counting scheme as the De Soto dialogue: the id is taken first and the counter is
        // incremented after each add.
        int dialogueCount = 0;

        // This constructor takes flags and ids instead of text and links. dialogueCount is still
        // advanced afterwards, so the first authored node gets id 1 and ids keep matching list
        // indices.
        DialogueNode node0 = new DialogueNode(true, 0, 0, 1);//Provides the Elena start node, and it's linking node
        dialogueNodeList.Add(node0);
        dialogueCount++;

        string playerBlurb0 = "<color=cyan>[You toss a pack of heavy duty cable ties to her. She deftly plucks them from the air.]</color>" + "\n\nAny good at gift wrapping?";
        List<DialogueLink> dl1 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node1 = new DialogueNode(dialogueCount, playerBlurb0, false, dl1, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node1);
        dialogueCount++;

        string furyBlurb0 = "<color=cyan>[She drops them. Shakes her head.]</color>" + "\n\nYou do it. These survivalists are indiscriminate killers. If I had my way, they'd be getting toe tags.";
        List<DialogueLink> dl2 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        // Elena's nodes use the overload without a speaker id, passing only portrait, name and
        // position.
        DialogueNode node2 = new DialogueNode(dialogueCount, furyBlurb0, false, dl2, portraitLocalGeneric, speakerNameGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node2);
        dialogueCount++;

        string playerBlurb1 = "If you had your way, we'd be indiscriminate killers too.";
        List<DialogueLink> dl3 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node3 = new DialogueNode(dialogueCount, playerBlurb1, false, dl3, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node3);
        dialogueCount++;

        string furyBlurb1 = "We aren't the ones shooting cops, and anyone that happens to get in the way. Morality is a luxury in violence. Your high mindedness is going to get you, or someone else killed.";
        // With dialogueCount at 4, the +3 link points at id 7. On this path nodes 5 and 6 are
        // passed over and the conversation goes straight to the question about the survivalists.
        List<DialogueLink> dl4 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 3) };
        DialogueNode node4 = new DialogueNode(dialogueCount, furyBlurb1, false, dl4, portraitLocalGeneric, speakerNameGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node4);
        dialogueCount++;

        string playerBlurb2 = "This is the way it should be. Impale these mad dogs on the swords they live by.";
        List<DialogueLink> dl5 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };

        // This effect goes into deList0, which is attached only to node 6. It fires only when node
        // 6 is shown, not on node 5.
        DialogueEffect furyAngerEffect = new DialogueEffect(false, true, 14, 4, 0);
        List<DialogueEffect> deList0 = new List<DialogueEffect>();
        deList0.Add(furyAngerEffect);

        // Node 5 uses an overload ending in -1, 1 and carries no effect list. Its link leads to
        // node 6.
        DialogueNode node5 = new DialogueNode(dialogueCount, playerBlurb2, false, dl5, portraitLocalGeneric, speakerNameGeneric, portraitPositionGeneric, -1, 1);
        dialogueNodeList.Add(node5);
        dialogueCount++;

        string playerBlurb3 = "They had it coming.";
        List<DialogueLink> dl6 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        // Node 6 takes the effect list between a -1 and a trailing -1, so furyAngerEffect runs
        // when this node is reached. Its link then leads to node 7, the same target as node 4's
        // jump.
        DialogueNode node6 = new DialogueNode(dialogueCount, playerBlurb3, false, dl6, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer, -1, deList0, -1);
        dialogueNodeList.Add(node6);
        dialogueCount++;

        string playerBlurb4 = "<color=cyan>[The sirens are playing your song. This place is going to be cop central in under two minutes. Time to wrap this up.]</color>" + "\n\nWhy are you gunning for the survivalists?";
        List<DialogueLink> dl7 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node7 = new DialogueNode(dialogueCount, playerBlurb4, false, dl7, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node7);
        dialogueCount++;

        string furyBlurb2 = "Apart from the fact they're hyper-violent sociopaths?";
        List<DialogueLink> dl8 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node8 = new DialogueNode(dialogueCount, furyBlurb2, false, dl8, portraitLocalGeneric, speakerNameGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node8);
        dialogueCount++;

        string playerBlurb5 = "No shortage of violent sociopaths in Reiker. Why them and not the mob or the churchers? They're all playing the same game.";
        List<DialogueLink> dl9 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node9 = new DialogueNode(dialogueCount, playerBlurb5, false, dl9, portraitLocalPlayer, speakerNamePlayer, portraitPositionPlayer);
        dialogueNodeList.Add(node9);
        dialogueCount++;

        string furyBlurb3 = "Don't ask me about this again. I'm open to the possibility of working with you, for now, but that doesn't mean we're friends.";
        // An empty link list ends the dialogue at node 10. dialogueCount finishes at 11.
        List<DialogueLink> dl10 = new List<DialogueLink>();//No links. Dialogue finishes.
        DialogueNode node10 = new DialogueNode(dialogueCount, furyBlurb3, false, dl10, portraitLocalGeneric, speakerNameGeneric, portraitPositionGeneric);
        dialogueNodeList.Add(node10);
        dialogueCount++;

        // Same flag pattern as the De Soto dialogue, with no camera arguments.
        MissionDialogue mdOut = new MissionDialogue(dialogueNodeList, true, false, true,true);//This dialogue is overlaid.

        return mdOut;
    }




    /// <summary>
    /// Gets the dialogue that occurs before the Insurance claim mission, when the assassin is finally discovered about to rub out Danny.
    /// </summary>
    public MissionDialogue GetInsuranceClaimPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {
        // Node ids here are not fixed. Up to three optional ally lines are inserted depending on
        // who is on the current team, and each insert shifts later ids up by one. Every link is an
        // offset from dialogueCount, so links still land on the intended nodes.
        List<DialogueNode> dialogueNodeList = new List<DialogueNode>();

        string portraitLocalPlayer = "CharacterPortraits/ProtagonistPortrait";
        int playerPosition = 0;
        // Index 0 of allAlliesContainerList holds the player character, so this throws if the list
        // is empty.
        string playerName = gameDataScript.allAlliesContainerList[0].characterName;//Allies 0 is the character name

        string portraitLocalAllyDanny = "CharacterPortraits/Danny Burke";
        string dannyName = "Danny Burke";

        //Select the assasin out of the gang
        List<int> assassinPosition = new List<int>() { 1 };//Select the first dude to be the speaker (he should, if set up correctly, appear first in the list and be unique.
        // Holds a single -1 entry for the beaten-up role and is passed to GetSpeakerPositions next
        // to assassinPosition.
        List<int> mussedUpPosition = new List<int>() { -1 };

        // The gang number is read from the first criminal in currentLevelCriminalContainerList, so
        // the current level must contain at least one criminal before this runs.
        List<int> speakerPositionList = GetSpeakerPositions(gameDataScript.currentLevelCriminalContainerList[0].gangNo, gameDataScript.currentLevelCriminalContainerList,
            assassinPosition, mussedUpPosition, cmtsIn, false);//Calls the function that will randomly pick who appear as the assassin and who gets beaten up before the dialogue starts.

        // The returned list replaces speakerPositionList. All later lookups of the assassin use
        // these returned indices into the reordered criminal list.
        speakerPositionList = MoveSpeakersToStartOfCriminalContainerList(speakerPositionList, gameDataScript.currentLevelCriminalContainerList);

        // Only the first returned position is used. It indexes the criminal list for gender, name
        // and portrait, and it is also passed to the knockdown effect on the punch node.
        int assassinPos = speakerPositionList[0];

        //Statues of the assassin, based on the first one chosen
        int assassinGender = gameDataScript.currentLevelCriminalContainerList[assassinPos].gender;

        string assassinName = gameDataScript.currentLevelCriminalContainerList[assassinPos].characterName;

        string assassinPortraitLoc = gameDataScript.currentLevelCriminalContainerList[assassinPos].portraitLocation;

        // The pronouns are cached once here. Later strings also index the same arrays inline with
        // assassinGender, which gives the same values.
        string assassinPronounCap = Enums.personalPronounsUpper[assassinGender];

        string assassinPronounLower = Enums.personalPronounsLower[assassinGender];

        string assassinPossessivePronounLow = Enums.possessivePronounsLower[assassinGender];

        // Camera placement for the whole scene, passed to the MissionDialogue constructor at the
        // end of this method.
        Vector3 cameraPositionAssasinAndPlayer = new Vector3(21.81f, 6, -25);

        Vector3 cameraRotationAssasinAndPlayer = new Vector3(45.00f, 90, 0);

        // Logs the number of criminals in the level against the number of speakers requested,
        // which is the single entry of assassinPosition.
        Debug.Log("MissionDialogueDatabase.GetInsuranceClaimPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count +
            " number of speakers required: " + assassinPosition.Count);

        //First dialogue section
        int dialogueCount = 0;

        //--------------- Introduction to the assassin details -----------------------//
        string dannyBlurb0 = "I can get the money. No need for the rough stuff.";
        List<DialogueLink> dl0 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
        DialogueNode node0 = new DialogueNode(dialogueCount, dannyBlurb0, false, dl0, portraitLocalAllyDanny, dannyName, 3);//Speaker is ally, so order does not matter
        dialogueNodeList.Add(node0);
        dialogueCount++;

        string assBlurb0 = "<color=cyan>[The mafia plumber's voice is soft, smoky, almost a purr.]</color>" + "\n\n" +
            "If the capo wanted rough stuff, he'd have sent around a dumb lug like Donnie H. to rearrange your face. I'm here to rub you out. Unless you can get the money in...";
        List<DialogueLink> dl1 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
        // Assassin nodes pass 1 and 0 after the name. The portrait and name come from whichever
        // criminal was picked and moved to the front above.
        DialogueNode node1 = new DialogueNode(dialogueCount, assBlurb0, false, dl1, assassinPortraitLoc, assassinName, 1,0);
        dialogueNodeList.Add(node1);
        dialogueCount++;

        // Pronouns are spliced in from the gender lookup, so the narration matches the chosen
        // criminal. assassinPronounCap starts the second sentence.
        string assBlurb1 = "<color=cyan>[The plumber consults " + Enums.possessivePronounsLower[assassinGender] + " watch so casually, he could be counting down the minutes on a bus. " + assassinPronounCap +
            "'s been doing this for a long, long time and " + assassinPronounLower + " likes the work.]</color>" + "\n\n" +
            "... one hour, which you can't.";
        List<DialogueLink> dl2 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
        DialogueNode node2 = new DialogueNode(dialogueCount, assBlurb1, false, dl2, assassinPortraitLoc, assassinName, 1, 0);
        dialogueNodeList.Add(node2);
        dialogueCount++;

        string dannyBlurb1 = "<color=cyan>[The mark is holding up well enough. Has had practice with trouble, but not enough for this. Looks like he might have been tough way back when. His torso is huge and his stance solid and confident.]</color>" + "\n\n" +
            "So you rub me out? Then what? Dead men don't honour debts.";
        List<DialogueLink> dl3 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
        DialogueNode node3 = new DialogueNode(dialogueCount, dannyBlurb1, false, dl3, portraitLocalAllyDanny, dannyName, 3);
        dialogueNodeList.Add(node3);
        dialogueCount++;

        // The possessive pronoun is looked up inline here. It gives the same value as
        // assassinPossessivePronounLow.
        string assBlurb2 = "Neither do deadbeats.\n\n<color=cyan>[A pause. Taking " + Enums.possessivePronounsLower[assassinGender] + " time. Enjoying the build up almost as much as the violent punchline.]</color>";
        List<DialogueLink> dl4 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
        DialogueNode node4 = new DialogueNode(dialogueCount, assBlurb2, false, dl4, assassinPortraitLoc, assassinName, 1, 0);
        dialogueNodeList.Add(node4);
        dialogueCount++;

        string assBlurb3 = "Funny thing happened today. Had a chat with an insurance salesman. It got a little... rough. He smoothed everything out by taking out a backdated life insurance policy. " ;
        List<DialogueLink> dl5 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
        DialogueNode node5 = new DialogueNode(dialogueCount, assBlurb3, false, dl5, assassinPortraitLoc, assassinName, 1, 0);
        dialogueNodeList.Add(node5);
        dialogueCount++;

        string dannyBlurb2 = "<color=cyan>[It's subtle. Minute movements of torso, legs and head. At first you think he's giving in to nerves, but then it clicks. A boxer.]</color>" + "\n\n" +
            "What good will that do you? Payout would go to Charlene.";
        List<DialogueLink> dl6 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
        DialogueNode node6 = new DialogueNode(dialogueCount, dannyBlurb2, false, dl6, portraitLocalAllyDanny, dannyName, 3);
        dialogueNodeList.Add(node6);
        dialogueCount++;

        // The call returns -1 when the RayCase contractor is not on the current team; otherwise it
        // returns the index into currentLevelAllyList. When present, one extra node is added here
        // and every later id moves up by one.
        int squeekyPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        if (squeekyPosition != -1)
        {
            string squeekyBlurb0 = "He used to be a slugger. Probably a cruiser or heavyweight.";
            List<DialogueLink> dl7 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
            // The portrait path is built as CharacterPortraits/ followed by the ally's
            // characterName, so a portrait asset must exist under exactly that name.
            DialogueNode node7 = new DialogueNode(dialogueCount, squeekyBlurb0, false, dl7, 
                "CharacterPortraits/" + gameDataScript.currentLevelAllyList[squeekyPosition].characterName, 
                gameDataScript.currentLevelAllyList[squeekyPosition].characterName, 0);
            dialogueNodeList.Add(node7);
            dialogueCount++;
        }

        string dannyBlurb3 = "<color=cyan>[His attitude grows pensive, and his voice becomes almost as soft as the plumber's.]</color>" + "\n\n" +
            "Never done any good by her in life. Least I'll be doing something for her in death.";
        List<DialogueLink> dl8 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
        DialogueNode node8 = new DialogueNode(dialogueCount, dannyBlurb3, false, dl8, portraitLocalAllyDanny, dannyName, 3);
        dialogueNodeList.Add(node8);
        dialogueCount++;

        string assBlurb4 = "You're breaking my heart. And don't worry, it'll do us good. Suffice it to say that arrangements have been made.";
        List<DialogueLink> dl9 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
        DialogueNode node9 = new DialogueNode(dialogueCount, assBlurb4, false, dl9, assassinPortraitLoc, assassinName, 1, 0);
        dialogueNodeList.Add(node9);
        dialogueCount++;

        // Arcadi is checked first. Caia is only looked up in the else branch, so at most one of
        // these two interjections is added.
        int assassinPosition1 = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);

        if (assassinPosition1 != -1)
        {
            // The pronoun comes from personalPronounsLower, so the line follows the assassin's
            // gender.
            string curtisBlurb0 = "This assassin, " + Enums.personalPronounsLower[assassinGender] +" is shitting the bull.";
            List<DialogueLink> dl10 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
            DialogueNode node10 = new DialogueNode(dialogueCount, curtisBlurb0, false, dl10,
                "CharacterPortraits/" + gameDataScript.currentLevelAllyList[assassinPosition1].characterName,
                gameDataScript.currentLevelAllyList[assassinPosition1].characterName, 0);
            dialogueNodeList.Add(node10);
            dialogueCount++;
        }
        else
        {
            // This check is reached only when Arcadi is absent. It uses the same -1 convention for
            // a missing team member.
            int assassinPosition2 = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);

            if (assassinPosition2 != -1)
            {
                string kwonBlurb = "Lying...";
                List<DialogueLink> dl11 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
                DialogueNode node11 = new DialogueNode(dialogueCount, kwonBlurb, false, dl11,
                    "CharacterPortraits/" + gameDataScript.currentLevelAllyList[assassinPosition2].characterName,
                    gameDataScript.currentLevelAllyList[assassinPosition2].characterName, 0);
                dialogueNodeList.Add(node11);
                dialogueCount++;
            }

        }

        // The narration at the end uses the cached lower-case pronoun, so the line matches the
        // chosen criminal's gender.
        string dannyBlurb4 = "You're telling me my wife cut a deal with your loan sharks? Charlene wouldn't. Don't believe it.\n\n<color=cyan>[You can tell from his voice that he does believe it. The weaving halts. This is a chess game and the mafioso's two moves ahead. Everything's going to plan. Or so " +
            assassinPronounLower + " thinks.]</color>";
        List<DialogueLink> dl12 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
        DialogueNode node12 = new DialogueNode(dialogueCount, dannyBlurb4, false, dl12, portraitLocalAllyDanny, dannyName, 3);
        dialogueNodeList.Add(node12);
        dialogueCount++;

        string assBlurb5 = "<color=cyan>[A sadist. It's not enough to put " + Enums.possessivePronounsLower[assassinGender] +
            " target on an express elevator to hell, " + Enums.personalPronounsLower[assassinGender] + " has to show the guy some postcards first.]</color>";
        List<DialogueLink> dl13 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
        // Node 13 is narration shown with the player's portrait and name, even though its text
        // describes the assassin.
        DialogueNode node13 = new DialogueNode(dialogueCount, assBlurb5, false, dl13, portraitLocalPlayer, playerName, playerPosition);
        dialogueNodeList.Add(node13);
        dialogueCount++;

        // The choice node's body is empty, so the three link labels carry the options.
        string presenceCheckMessage = string.Empty;//"Description message is blank"

        // Choice node at id c: Attack goes to c+4, Presence to c+1 and Bypass to c+3. With no
        // optional ally lines c is 11, giving 15, 12 and 14, and each inserted ally line raises
        // all of these by one. The two requisites differ only in the value 7 or 3, which is also
        // the first argument to GetDialogueSkillCheckValue.
        List<DialogueLink> dl14 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 4, "Attack"),
            new DialogueLink(dialogueCount + 1, "[Presence] Distract the assassin, creating an opening for the boxer", new DialogueAdvantageRequisite(1,7,GetDialogueSkillCheckValue(7,1),1)),
            new DialogueLink(dialogueCount + 3, "[Bypass] Reposition",new DialogueAdvantageRequisite(1,3,GetDialogueSkillCheckValue(3,1),1)) };
        DialogueNode node14 = new DialogueNode(dialogueCount, presenceCheckMessage,true, dl14, portraitLocalPlayer, playerName, playerPosition);
        dialogueNodeList.Add(node14);
        dialogueCount++;

        // This is the Presence success node despite its variable name. Its +1 link leads to c+2,
        // Danny's punch.
        string bypassCheckMessage = "<color=cyan>[You rush forward, shouting to distract the assassin. As soon as " + Enums.personalPronounsLower[assassinGender] + " turns you call out two words: slug " + Enums.objectivePronounsLower[assassinGender] + "!]</color>";
        List<DialogueLink> dl15 = new List<DialogueLink>() { new DialogueLink(dialogueCount + 1) };
        DialogueNode node15 = new DialogueNode(dialogueCount, bypassCheckMessage, false, dl15, portraitLocalPlayer, playerName, playerPosition);
        dialogueNodeList.Add(node15);
        dialogueCount++;

        List<DialogueEffect> dl16effectList = new List<DialogueEffect>();//These are used to effect the assassin, rather than change to a particular dialogue node.

        // The assassin effect is added before the player effect. It targets assassinPos, the
        // reordered criminal index, so it acts on the same character whose name and portrait were
        // used above.
        DialogueEffect playerAttackEffect = new DialogueEffect(true, false);
        DialogueEffect assassinAttackEffect = new DialogueEffect(true, true, 1, 33, assassinPos);
        dl16effectList.Add(assassinAttackEffect);//Display the assassin being knocked on the arse
        dl16effectList.Add(playerAttackEffect);

        string dannyBlurb6 = "<color=cyan>[Danny suckers the assassin with a scorching right hook, snapping " + Enums.possessivePronounsLower[assassinGender] + " head hard to the side. The plumber stumbles back. "
            + Enums.possessivePronounsUpper[assassinGender] + " nose is broken and " + Enums.possessivePronounsUpper[assassinGender] + " left eye is a closed, purple weal.]</color>";
        List<DialogueLink> dl16 = new List<DialogueLink>();//this is the victory dialogue screen
        // Node c+2 has no links, so the scene ends here once its two effects apply.
        DialogueNode node16 = new DialogueNode(dialogueCount, dannyBlurb6, false, dl16, 
            portraitLocalPlayer, playerName, playerPosition, -1, dl16effectList, -1);
        dialogueNodeList.Add(node16);
        dialogueCount++;


        string bypassCheckMessage1 = "<color=cyan>[No point going in guns blazing. The confrontation hasn't reached a decisive moment yet. Still enough time to secure a better position.]</color>";
        // No links: the reposition path also ends the dialogue after its single effect.
        List<DialogueLink> dl17 = new List<DialogueLink>();
        DialogueEffect repositionEffect = new DialogueEffect(2, 3);//Set's the enemy to engage at distance 3. Have to do this here, as textbox is called after testing if conditions are satisfied
        List<DialogueEffect> repEffectList = new List<DialogueEffect>();
        repEffectList.Add(repositionEffect);

        DialogueNode node17 = new DialogueNode(dialogueCount, bypassCheckMessage1, false, dl17, portraitLocalPlayer, playerName, playerPosition, -1, repEffectList, -1);
        dialogueNodeList.Add(node17);
        dialogueCount++;

        // If Edgar is on the team, his node takes id c+4, the Attack target, and links on to the
        // rush node at c+5; without him the rush node itself is c+4. The fixed +4 offset holds
        // either way because this is the only node that can sit between the reposition node and
        // the rush node.
        int burtonPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);

        if (burtonPosition != -1)
        {
            string gunsBlazingBlurb = "<color=cyan>[Someone in your group, probably Kowalski roars and fires a burst of automatic fire into the air. It's going to be one of those days.]</color>";
            List<DialogueLink> dl18 = new List<DialogueLink> { new DialogueLink(dialogueCount + 1) };
            DialogueNode node18 = new DialogueNode(dialogueCount, gunsBlazingBlurb, false, dl18, portraitLocalPlayer, playerName, playerPosition);
            dialogueNodeList.Add(node18);
            dialogueCount++;
        }

        // The rush node is the last one added and the plain Attack path ends on it.
        string noDistraction = "<color=cyan>[You rush the mafioso. Not exactly stylish, but functional.]</color>";
        List<DialogueLink> dl19 = new List<DialogueLink>();
        DialogueNode node19 = new DialogueNode(dialogueCount, noDistraction, false, dl19, portraitLocalPlayer, playerName, playerPosition);
        dialogueNodeList.Add(node19);
        dialogueCount++;


        // This overload passes the camera position and rotation before the four flags. Here the
        // flags are true, true, false, true, unlike the true, false, true, true used by both
        // post-mission dialogues.
        MissionDialogue mdOut = new MissionDialogue(dialogueNodeList, cameraPositionAssasinAndPlayer,
            cameraRotationAssasinAndPlayer, true, true, false, true);

        return mdOut;
    }
}
