/*
 * Builds mission dialogue graphs as lists of DialogueNode and wraps each list in a
 * MissionDialogue. Every method keeps a running counter as the node index, and links refer to
 * nodes by that index. Choice nodes carry labelled links, and some links are gated by a
 * DialogueAdvantageRequisite that gets its threshold from GetDialogueSkillCheckValue. Nodes with
 * no links end a branch and carry DialogueEffect lists. Speakers are picked from gameDataScript's
 * current-level criminal list through GetSpeakerPositions and then
 * MoveSpeakersToStartOfCriminalContainerList, and allies are located with
 * GetVigilanteWithPassedIDPositionInCurrentLevelTeam, whose -1 result the code treats as absent.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public partial class MissionDialogueDatabase : MonoBehaviour {

    //RICO PRE MISSION
    public MissionDialogue GetRicoLucchesiPreCombat(int gangNoIn, CityMapTileScript cmtsIn) {
        // Builds the pre-combat graph of 18 nodes. Indices 0 to 6 are a straight run of narration
        // and talk. Index 7 is a four-way choice. Indices 8, 9 and 11 are terminal attacks made
        // before the delivery. Indices 12 to 15 are the wait-for-delivery run. That run ends in a
        // second choice whose terminal outcomes are 16 and 17. Each link below is written as
        // iterator plus an offset, so the map above must be kept in step with any edit.
        List<DialogueNode> dialogueBlock = new List<DialogueNode>();

        string playerSpritePath = "CharacterPortraits/ProtagonistPortrait";
        // The first entry of allAlliesContainerList supplies the player's display name for every
        // player node, so that list must not be empty when this runs.
        string playerName = gameDataScript.allAlliesContainerList[0].characterName;

        // This is the same list object that is later handed to
        // MoveSpeakersToStartOfCriminalContainerList. All later indexing uses the positions
        // returned by that call.
        List<CharacterContainer> criminalContainers = gameDataScript.currentLevelCriminalContainerList;

        int mimicPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        int damnationPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int harbingerPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int sentinelPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int sabotagePos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int exilePos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        // The two lists are parallel, with one entry per speaker slot. Their length of two is why
        // speakerPositions[0] and speakerPositions[1] are read below, and it is also the speaker
        // count printed by the Debug.Log call.
        List<int> posibleSpeakersId = new List<int> { 4, 0 };
        List<int> requiredIds = new List<int> { 0, -1 };
        // The gang number comes from criminalContainers[0]. An empty level list therefore throws
        // here, before any node is built.
        List<int> speakerPositions = GetSpeakerPositions(criminalContainers[0].gangNo, criminalContainers, posibleSpeakersId, requiredIds, cmtsIn, false);
        speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, criminalContainers);

        // Speaker slot 0 supplies Rico's name and gender. His portrait is not taken from the
        // container but from the fixed path below.
        int speaker1Position = speakerPositions[0];
        int speaker1CriminalID = criminalContainers[speakerPositions[speaker1Position]].criminalID;
        int speaker1Gender = criminalContainers[speaker1Position].gender;
        string speaker1Name = criminalContainers[speaker1Position].characterName;

        // This hard-coded path is used for every one of Rico's lines. A change to his container's
        // portraitLocation will not show up in this dialogue.
        string speaker2SpritePath = "CharacterPortraits/MafiaPortraits/MafiaLieutenant3";

        string lucchesiPronouns = Enums.personalPronounsUpper[speaker1Gender];
        string lucchesiPossessive = Enums.possessivePronounsLower[speaker1Gender];

        //BOMB GUY
        int speaker3Position = speakerPositions[1];
        // Speaker slot 1 is the crew member who asks the questions. Unlike Rico, this speaker's
        // portrait does come from the container's own portraitLocation.
        int speaker3CriminalID = criminalContainers[speakerPositions[speaker3Position]].criminalID;
        int speaker3Gender = criminalContainers[speaker3Position].gender;
        string speaker3Name = criminalContainers[speaker3Position].characterName;
        string speaker3AvatarPath = criminalContainers[speaker3Position].portraitLocation;

        // This name and sprite are not tied to any criminal container. They appear only in node
        // 13, which is reached only through the Wait choice.
        string bombGuyName = "Dirty Tony";
        string bombGuySpritePath = "CharacterPortraits/MafiaPortraits/MafiaHitmanM";

        // These are the start position and rotation of the camera, and they are handed to
        // MissionDialogue at the end. The post-combat method declares the same numbers but builds
        // its MissionDialogue without them.
        Vector3 cameraStartPosition1 = new Vector3(28.84f, 9.00f, -34.30f);
        Vector3 cameraStartRotation1 = new Vector3(45f, 45f, 0.00f);

        Debug.Log("MissionDialogueDatabase.RicoPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + posibleSpeakersId.Count);

        // Every node takes the current counter as its id and is then added and the counter
        // incremented, so a node's id always equals its position in dialogueBlock. Inserting or
        // removing a node shifts every later index, and each hard-coded offset in the choice links
        // has to be rechecked.
        int iterator = 0;

        string parentText0 = "<color=cyan>[When you're in this deep, no way the filth doesn't stick. Hanging around dive bars and back alleys, the grime... it soaks into your soul. Kills you inside, little by little.]</color>";
        List<DialogueLink> parentLinks0 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        // Player narration nodes pass 0 and then -1 as the seventh and eighth arguments. The
        // criminal lines below pass 1 and then a slot number instead.
        DialogueNode parentDN0 = new DialogueNode(iterator, parentText0, false, parentLinks0, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(parentDN0); iterator += 1;

        string parentText1 = "<color=cyan>[Wasn't easy finding this guy. Can't step in when a pimp smacks a girl or some dirt-bag pushes drugs. Not without scaring off the prey. Laying low and keeping eyes peeled finally paid off. Kicked over a few rocks and look what finally crawled out.]</color>";
        List<DialogueLink> parentLinks1 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode parentDN1 = new DialogueNode(iterator, parentText1, false, parentLinks1, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(parentDN1); iterator += 1;

        string parentText2 = "<color=cyan>[Followed Rico from a club to the industrial district. His crew stand around, like they're waiting for something.]</color>";
        List<DialogueLink> parentLinks2 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode parentDN2 = new DialogueNode(iterator, parentText2, false, parentLinks2, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(parentDN2); iterator += 1;          

        string childText0 = "Why are we here boss?";
        List<DialogueLink> childLinks0 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        // The crew member's lines pass the literal 1 as the eighth argument, and Rico's pass 0.
        // These match the two speaker slots read from speakerPositions above.
        DialogueNode childDN0 = new DialogueNode(iterator, childText0, false, childLinks0, speaker3AvatarPath, speaker3Name, 1, 1, -1);
        dialogueBlock.Add(childDN0); iterator += 1;

        string childText1 = "I've heard that vigilante scumbag is after me, so I sent Dirty Tony out to get me some hardware.";
        List<DialogueLink> childLinks1 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode childDN1 = new DialogueNode(iterator, childText1, false, childLinks1, speaker2SpritePath, speaker1Name, 1, 0, -1);
        dialogueBlock.Add(childDN1); iterator += 1;

        string childText2 = "He's meeting you here?";
        List<DialogueLink> childLinks2 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode childDN2 = new DialogueNode(iterator, childText2, false, childLinks2, speaker3AvatarPath, speaker3Name, 1, 1, -1);
        dialogueBlock.Add(childDN2); iterator += 1;

        string childText3 = "Yeah. Bringing me some firepower. Badda-bang, badda-boom.";
        List<DialogueLink> childLinks3 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode childDN3 = new DialogueNode(iterator, childText3, false, childLinks3, speaker2SpritePath, speaker1Name, 1, 0, -1);
        dialogueBlock.Add(childDN3); iterator += 1;
        //Start of interactive stuff

        string childText4 = string.Empty;
        // With iterator at 7, the choices point to index 8 (Attack), 9 (Bypass), 12 (Wait) and 10
        // (Presence). Display order and index order differ here. Wait skips over the two terminal
        // attacks and over the two-node Presence run at 10 and 11.
        List<DialogueLink> childLinks4 = new List<DialogueLink> { new DialogueLink(iterator+1, "Attack before more mobsters arrive"), 
                                                                                                            new DialogueLink(iterator+2, "[Bypass] Secure a better position and attack", new DialogueAdvantageRequisite(1, 3, GetDialogueSkillCheckValue(3, 1), 1)), 
                                                                                                            new DialogueLink(iterator+5, "Wait"), 
                                                                                                            new DialogueLink(iterator+3, "[Presence] Pretend to be the delivery guys", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 2), 1))};
        // The text is empty and the third argument is true, which marks this as the choice node.
        // Only here and at index 15 is that flag set in this method.
        DialogueNode childDN4 = new DialogueNode(iterator, childText4, true, childLinks4, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(childDN4); iterator += 1;

        //Combat Effects
        List<DialogueEffect> combatEffects0 = new List<DialogueEffect>();
        // Every branch that attacks before the delivery arrives (nodes 8, 9 and 11) carries
        // combatEffect0 with 28, 0. Both branches that attack after it (nodes 16 and 17) carry
        // combatEffect1 with 28, 1.
        DialogueEffect combatEffect0 = new DialogueEffect(28, 0);
        combatEffects0.Add(combatEffect0);
        List<DialogueEffect> combatEffects1 = new List<DialogueEffect>();
        DialogueEffect combatEffect1 = new DialogueEffect(28, 1);
        combatEffects1.Add(combatEffect1);

        string childText5 = "<color=cyan>[No point making the fight more difficult. You hit them.]</color>";
        List<DialogueLink> childLinks5 = new List<DialogueLink>();
        // Node 8 has an empty link list, so this branch ends here with combatEffects0 attached
        // through the overload that takes an effect list.
        DialogueNode childDN5 = new DialogueNode(iterator, childText5, false, childLinks5, playerSpritePath, playerName, 0, -1, combatEffects0, -1);
        dialogueBlock.Add(childDN5); iterator += 1;

        List<DialogueEffect> combatEffects2 = new List<DialogueEffect>();
        // The effect with 2, 3 goes only into the two Bypass outcomes, nodes 9 and 17. Both are
        // reached through the same Bypass requisite, whose arguments are 1, 3,
        // GetDialogueSkillCheckValue(3, 1), 1.
        DialogueEffect combatEffect2 = new DialogueEffect(2, 3);
        // combatEffect0 is added first, so node 9 lists the shared 28, 0 effect ahead of the
        // Bypass effect.
        combatEffects2.Add(combatEffect0);
        combatEffects2.Add(combatEffect2);

        string childText6 = "<color=cyan>[Still no sign of the delivery guys. You secure a better position and launch your attack.]</color>";
        List<DialogueLink> childLinks6 = new List<DialogueLink>();
        DialogueNode childDN6 = new DialogueNode(iterator, childText6, false, childLinks6, playerSpritePath, playerName, 0, -1, combatEffects2, -1);
        dialogueBlock.Add(childDN6); iterator += 1;

        string childText7 = "Hey. We're over here. We've got your hardware. Little help – this stuff weighs a ton.";
        List<DialogueLink> childLinks7 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        // Node 10 is the line spoken in disguise after the Presence check succeeds. It uses the
        // player's sprite and name and leads on to the terminal node 11.
        DialogueNode childDN7 = new DialogueNode(iterator, childText7, false, childLinks7, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(childDN7); iterator += 1;

        List<DialogueEffect> combatEffects3 = new List<DialogueEffect>();
        // The Presence outcome adds two effects that both open with true, false, 0. The second
        // ends with 6, the same last argument as combatEffect6, which is used in both
        // after-delivery ambushes.
        DialogueEffect combatEffect3 = new DialogueEffect(true, false, 0, 0, -1);
        DialogueEffect combatEffect4 = new DialogueEffect(true, false, 0, 1, 6);
        combatEffects3.Add(combatEffect3);
        combatEffects3.Add(combatEffect4);
        combatEffects3.Add(combatEffect0);

        string childText8 = "<color=cyan>[They start moving toward you. All about timing now. You hit them before they get close enough to make you, throwing them into disarray.]</color>";
        List<DialogueLink> childLinks8 = new List<DialogueLink>();
        DialogueNode childDN8 = new DialogueNode(iterator, childText8, false, childLinks8, playerSpritePath, playerName, 0, -1, combatEffects3, -1);
        dialogueBlock.Add(childDN8); iterator += 1;

        List<DialogueEffect> combatEffects4 = new List<DialogueEffect>();
        DialogueEffect combatEffect5 = new DialogueEffect(16, -1);
        combatEffects4.Add(combatEffect5);

        string childText9 = "<color=cyan>[You hear a van pull up around the corner and a few doors slam shut. Figures slink into view, checking out rooftops and alleys. They're armed and carrying metal cases that they bring to the lieutenant.]</color>";
        List<DialogueLink> childLinks9 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        // Node 12 carries an effect and still links onward, so effects here are not limited to
        // terminal nodes. The test dialogue below attaches the same 16, -1 effect to its second
        // node.
        DialogueNode childDN9 = new DialogueNode(iterator, childText9, false, childLinks9, playerSpritePath, playerName, 0, -1, combatEffects4, -1);
        dialogueBlock.Add(childDN9); iterator += 1;

        string childText10 = "Brought you the boom, boss. Who's good to you?";
        List<DialogueLink> childLinks10 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        // The delivery man's line passes 1, 0, the same values as Rico's lines, even though it
        // shows a different name and sprite.
        DialogueNode childDN10 = new DialogueNode(iterator, childText10, false, childLinks10, bombGuySpritePath, bombGuyName, 1, 0, -1);
        dialogueBlock.Add(childDN10); iterator += 1;

        // The "\n\n" splits the cyan stage direction from the spoken line inside one node. The
        // cultist dialogue uses the same pattern.
        string childText11 = "<color=cyan>[Rico grins]</color>\n\nGet the fuck outta here.";
        List<DialogueLink> childLinks11 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode childDN11 = new DialogueNode(iterator, childText11, false, childLinks11, speaker2SpritePath, speaker1Name, 1, 0, -1);
        dialogueBlock.Add(childDN11); iterator += 1;

        string childText12 = string.Empty;
        // With iterator at 15, this second choice offers only index 16 (Attack) and index 17
        // (Bypass). The Bypass requisite is built with the same arguments as the first choice.
        List<DialogueLink> childLinks12 = new List<DialogueLink> { new DialogueLink(iterator+1, "Attack"), 
                                                                                                            new DialogueLink(iterator+2, "[Bypass] Secure a better position and attack", new DialogueAdvantageRequisite(1, 3, GetDialogueSkillCheckValue(3, 1), 1))};
        DialogueNode childDN12 = new DialogueNode(iterator, childText12, true, childLinks12, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(childDN12); iterator += 1;

        List<DialogueEffect> combatEffects5 = new List<DialogueEffect>();
        // combatEffect6 goes into both after-delivery outcomes. Editing its arguments changes
        // nodes 16 and 17 together.
        DialogueEffect combatEffect6 = new DialogueEffect(true, false, 0, 0, 6);
        combatEffects5.Add(combatEffect6);
        combatEffects5.Add(combatEffect1);

        string childText13 = "<color=cyan>[You wait for them to ease in, start shooting the shit, and then you hit them, catching the mobsters by surprise.]</color>";
        List<DialogueLink> childLinks13 = new List<DialogueLink>();
        DialogueNode childDN13 = new DialogueNode(iterator, childText13, false, childLinks13, playerSpritePath, playerName, 0, -1, combatEffects5, -1);
        dialogueBlock.Add(childDN13); iterator += 1;

        List<DialogueEffect> combatEffects6 = new List<DialogueEffect>();
        // This list repeats combatEffects5 with the Bypass effect placed in front, so node 17
        // differs from node 16 only by the 2, 3 effect.
        combatEffects6.Add(combatEffect2);
        combatEffects6.Add(combatEffect6);
        combatEffects6.Add(combatEffect1);

        string childText14 = "<color=cyan>[You secure a better position and wait for them to ease in, start shooting the shit, and then you hit them, catching the mobsters by surprise.]</color>";
        List<DialogueLink> childLinks14 = new List<DialogueLink>();
        DialogueNode childDN14 = new DialogueNode(iterator, childText14, false, childLinks14, playerSpritePath, playerName, 0, -1, combatEffects6, -1);
        dialogueBlock.Add(childDN14); iterator += 1;


        // The pre-combat dialogues in this class all pass their camera start pose and the same
        // four flags: true, true, false, true.
        MissionDialogue dialogueBlockOut = new MissionDialogue(dialogueBlock, cameraStartPosition1, cameraStartRotation1, true, true, false, true);
        return dialogueBlockOut;
    }
    public MissionDialogue GetRicoLucchesiPostCombat(int gangNoIn, CityMapTileScript cmtsIn) {
        // Builds the post-combat graph. Index 0 is narration linking to index 1, index 1 is a
        // start node with no text, index 2 is the no-delivery text, and index 3 is the final node,
        // which holds the reward effects.
        List<DialogueNode> dialogueBlock = new List<DialogueNode>();

        string playerSpritePath = "CharacterPortraits/ProtagonistPortrait";
        string playerName = gameDataScript.allAlliesContainerList[0].characterName;

        List<CharacterContainer> criminalContainers = gameDataScript.currentLevelCriminalContainerList;

        int mimicPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        int damnationPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int harbingerPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int sentinelPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int sabotagePos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int exilePos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        Vector3 cameraStartPosition1 = new Vector3(28.84f, 9.00f, -34.30f);
        Vector3 cameraStartRotation1 = new Vector3(45f, 45f, 0.00f);

        int iterator = 0;

        string parentText0 = "<color=cyan>[Another dangerous wiseguy out of play. Taking Lucchesi down will put a dent in the mafia's human trafficking operations.]</color>";
        List<DialogueLink> parentLinks0 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode parentDN0 = new DialogueNode(iterator, parentText0, false, parentLinks0, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(parentDN0); iterator += 1;

        // The start node sits at index 1, so parentDN0's link lands on it. Its second argument, 3,
        // equals the index the final hardware node receives. Because this constructor takes no id,
        // the counter is bumped by hand to keep ids aligned with list positions.
        DialogueNode globalStartNode = new DialogueNode(true, 3, 0, 1);
        dialogueBlock.Add(globalStartNode); iterator += 1;

        string childText0 = "<color=cyan>[You wait around, but the delivery guys don't show. Probably saw what was going on and bugged.]</color>";
        List<DialogueLink> childLinks0 = new List<DialogueLink>() { };
        // Node 2 has no links and no effects, so reaching it ends the dialogue without the
        // hardware effects.
        DialogueNode childDN0 = new DialogueNode(iterator, childText0, false, childLinks0, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(childDN0); iterator += 1;

        List<DialogueEffect> postMissionDialogueEffects = new List<DialogueEffect>();
        // All seven effects share the leading false, false, 12 and differ only in their last two
        // arguments. They are all attached to the final node, in the order they are added.
        DialogueEffect effect0 = new DialogueEffect(false, false, 12, 15,  40);
        DialogueEffect effect1 = new DialogueEffect(false, false, 12, 35,  20);
        DialogueEffect effect2 = new DialogueEffect(false, false, 12, 75,  20);
        DialogueEffect effect3 = new DialogueEffect(false, false, 12, 55,  20);
        DialogueEffect effect4 = new DialogueEffect(false, false, 12, 6,   5);
        DialogueEffect effect5 = new DialogueEffect(false, false, 12, 86,  1);
        DialogueEffect effect6 = new DialogueEffect(false, false, 12, 42,  3);
        postMissionDialogueEffects.Add(effect0);
        postMissionDialogueEffects.Add(effect1);
        postMissionDialogueEffects.Add(effect2);
        postMissionDialogueEffects.Add(effect3);
        postMissionDialogueEffects.Add(effect4);
        postMissionDialogueEffects.Add(effect5);
        postMissionDialogueEffects.Add(effect6);

        //This should be last node in block
        string childText1 = "<color=cyan>[You check out the cases of hardware the delivery guys brought. A lot of hot-loaded ammo, some weapon mods and explosives. This stuff's going to come in handy.]</color>";
        List<DialogueLink> childLinks1 = new List<DialogueLink>() { };
        // This is the only node in the method whose last argument is 1 rather than -1. The
        // existing comment ties this to it being the last node in the block.
        DialogueNode childDN1 = new DialogueNode(iterator, childText1, false, childLinks1, playerSpritePath, playerName, 0, -1, postMissionDialogueEffects, 1);
        dialogueBlock.Add(childDN1); iterator += 1;

        // This MissionDialogue overload takes no camera pose, unlike the pre-combat ones.
        MissionDialogue dialogueBlockOut = new MissionDialogue(dialogueBlock, true, false, true, true);
        return dialogueBlockOut;
    }


    //CULTISTS
    public MissionDialogue GetStatueBreakersPreCombat(int gangNoIn, CityMapTileScript cmtsIn) {
        // Builds the cultist pre-combat graph. One line changes with the team makeup, an Attack
        // choice leaves the block, and a Presence duel offers one node per ally on the current
        // level. Each of those ally nodes attaches a duel effect naming that ally and the fanatic,
        // and then rejoins a shared ending.
        List<DialogueNode> dialogueBlock = new List<DialogueNode>();

        string playerSpritePath = "CharacterPortraits/ProtagonistPortrait";
        string playerName = gameDataScript.allAlliesContainerList[0].characterName;

        List<CharacterContainer> criminalContainers = gameDataScript.currentLevelCriminalContainerList;

        int mimicPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        int damnationPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int harbingerPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int sentinelPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int sabotagePos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int exilePos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        // There is a single speaker slot here, so only speakerPositions[0] is read.
        List<int> posibleSpeakersId = new List<int> { 2 };
        List<int> requiredIds = new List<int> { -1 };
        List<int> speakerPositions = GetSpeakerPositions(criminalContainers[0].gangNo, criminalContainers, posibleSpeakersId, requiredIds, cmtsIn, false);
        speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, criminalContainers);

        // maleFemale is used as an index into Enums.madmanGender and Enums.personalPronounsLower,
        // so the fanatic's gender value must fall inside both arrays.
        int speaker1Position = speakerPositions[0];
        int speaker1CriminalID = criminalContainers[speaker1Position].criminalID;
        string speaker1Name = criminalContainers[speaker1Position].characterName;
        string speaker1SpritePath = criminalContainers[speaker1Position].portraitLocation;
        int maleFemale = criminalContainers[speaker1Position].gender;

        Vector3 cameraStartPosition1 = new Vector3(23.60f, 6.0f, -22.40f);
        Vector3 cameraStartRotation1 = new Vector3(45.0f, 270.0f, 0.00f);

        Debug.Log("MissionDialogueDatabase.GetGraveRobbersPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + posibleSpeakersId.Count);

        int iterator = 0;

        // The opening narration is index 0. The fixed run continues through index 3, and the mimic
        // branch below then fills index 4.
        string text0 = "<color=cyan>[A group of cultists, under the inspired guidance of a fanatic, enthusiastically work over a statue of John Reiker with hammers and crowbars.]</color>";
        List<DialogueLink> links0 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode dn0 = new DialogueNode(iterator, text0, false, links0, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(dn0); iterator += 1;

        string text1 = "<color=cyan>[The fanatic's voice, muffled by the mask is strangely distant, almost comedic.]</color>\n\nUse the crowbar on the horse's legs, Tim. No, not there. I said the fucking legs.";
        List<DialogueLink> links1 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        // The fanatic's nodes pass speaker1Position as the eighth argument, where the Rico
        // dialogue uses literal slot numbers.
        DialogueNode dn1 = new DialogueNode(iterator, text1, false, links1, speaker1SpritePath, speaker1Name, 1, speaker1Position, -1);
        dialogueBlock.Add(dn1); iterator += 1;

        string text2 = "Ahem.";
        List<DialogueLink> links2 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode dn2 = new DialogueNode(iterator, text2, false, links2, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(dn2); iterator += 1;

        string text3 = "<color=cyan>[The fanatic whirls to face you.]</color>\n\nMy brethren, you have been told that evil takes many forms.";
        List<DialogueLink> links3 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode dn3 = new DialogueNode(iterator, text3, false, links3, speaker1SpritePath, speaker1Name, 1, speaker1Position, -1);
        dialogueBlock.Add(dn3); iterator += 1;

        // Exactly one node is added in either branch, so the node after it is index 5 whether or
        // not the contractor is on the team, and every later offset stays valid. The portrait path
        // is built from the ally's characterName, so a portrait resource must exist under that
        // name.
        if (mimicPos != -1) {
            string text5 = "Like cauliflower?";
            List<DialogueLink> links5 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
            DialogueNode dn5 = new DialogueNode(iterator, text5, false, links5, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[mimicPos].characterName, gameDataScript.currentLevelAllyList[mimicPos].characterName, 0, -1, -1);
            dialogueBlock.Add(dn5); iterator += 1;
        } else {
            // The madmanGender word is picked from the fanatic's own gender value.
            string text4 = "Great, another loquacious " + Enums.madmanGender[maleFemale] + ".";
            List<DialogueLink> links4 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
            DialogueNode dn4 = new DialogueNode(iterator, text4, false, links4, playerSpritePath, playerName, 0, -1, -1);
            dialogueBlock.Add(dn4); iterator += 1;
        }

        string text6 = "But rarely, yes truly rarely, does it manifest so purely, so crystalline in one individual....";
        List<DialogueLink> links6 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode dn6 = new DialogueNode(iterator, text6, false, links6, speaker1SpritePath, speaker1Name, 1, speaker1Position, -1);
        dialogueBlock.Add(dn6); iterator += 1;

        //This is where we will branch the dialogue off into unique chains depending on the outcome we want. 
        string text7 = string.Empty;
        // With iterator at 6, Attack targets -1, which matches no node index in this block. The
        // Presence duel targets index 7.
        List<DialogueLink> links7 = new List<DialogueLink> { new DialogueLink(-1, "Attack"),
                                                                                                        new DialogueLink(iterator+1, "[Presence] Challenge the Fanatic to a duel", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 0), 1))  };
        DialogueNode dn7 = new DialogueNode(iterator, text7, true, links7, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(dn7); iterator += 1;

        //this one is for the beginning of the vigilante assist chain of node (vigilanteChainStart)
        string text8 = string.Empty;
        List<DialogueLink> links8 = new List<DialogueLink>();
        // This adds one link per ally, labelled with the ally's name, to indices 8, 9 and so on.
        // With an empty ally list, this choice node would have no links at all.
        for(int i = 0; i < gameDataScript.currentLevelAllyList.Count; i++) {
            links8.Add(new DialogueLink(iterator + 1 + i, gameDataScript.currentLevelAllyList[i].characterName));
        }
        DialogueNode dn8 = new DialogueNode(iterator, text8, true, links8, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(dn8); iterator += 1;

        //This is where we coninue off into the vigilante assist chain of nodes in order of the links in the previous node
        for (int i = 0; i < gameDataScript.currentLevelAllyList.Count; i++) {
            List<DialogueEffect> combateffect0 = new List<DialogueEffect>();
            // Each ally's node carries an effect of type 30 that pairs that ally's contractorID
            // with the fanatic's criminalID.
            DialogueEffect combateffect1 = new DialogueEffect(30, gameDataScript.currentLevelAllyList[i].contractorID, speaker1CriminalID);
            combateffect0.Add(combateffect1);
            string text9 = "You. Me. Here. Now."; //This is what the asssitnat says to us.            
            // The target is iterator plus count minus i. For example, with three allies the nodes
            // sit at 8, 9 and 10 and link to 8+3-0, 9+3-1 and 10+3-2, all of which equal 11. That
            // is the fanatic node added right after the loop.
            List<DialogueLink> links9 = new List<DialogueLink>() { new DialogueLink(iterator + gameDataScript.currentLevelAllyList.Count - i) }; //The link will go to the first node after all of the assist chain of nodes. we have to - ? nodes to come back to this position to jump to this node in the list
            DialogueNode dn9 = null;
            Debug.Log("Ally " + i + " routes to: " + (iterator + (gameDataScript.currentLevelAllyList.Count - i)));

            // Entry 0 of currentLevelAllyList gets the protagonist portrait. Every other ally's
            // portrait path is built from its name.
            if (i == 0) {//if the asisstant is the player
                dn9 = new DialogueNode(iterator, text9, false, links9, "CharacterPortraits/ProtagonistPortrait", gameDataScript.currentLevelAllyList[i].characterName, 0, 1, combateffect0, -1);
            } else {
                dn9 = new DialogueNode(iterator, text9, false, links9, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[i].characterName, gameDataScript.currentLevelAllyList[i].characterName, 0, 1, combateffect0, -1);
            }

            dialogueBlock.Add(dn9); iterator += 1;
        }

        //Nodes following the vigilante chain of nodes. This is the first node in that chain.
        string text10 = "<color=cyan>[The fanatic raises " + Enums.personalPronounsLower[maleFemale] + " face to the sky.]</color>\n\nI accept your trial, oh Lord. Deliver us from sanity!";
        List<DialogueLink> links10 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode dn10 = new DialogueNode(iterator, text10, false, links10, speaker1SpritePath, speaker1Name, 1, speaker1Position, -1);
        dialogueBlock.Add(dn10); iterator += 1;
        Debug.Log("Fanatic Node is: " + iterator);
        string text11 = "I will break you.";
        List<DialogueLink> links11 = new List<DialogueLink>();
        // The final node has an empty link list, so the duel branch ends here.
        DialogueNode dn11 = new DialogueNode(iterator, text11, false, links11, speaker1SpritePath, speaker1Name, 1, speaker1Position, -1);
        dialogueBlock.Add(dn11); iterator += 1;

        MissionDialogue dialogueBlockOut = new MissionDialogue(dialogueBlock, cameraStartPosition1, cameraStartRotation1, true, true, false, true);
        return dialogueBlockOut;
    }

    /// <summary>
    /// Builds a two-node dialogue. A player narration node leads to a second player line that
    /// carries the 16, -1 effect.
    /// </summary>
    public MissionDialogue GetTestDialogue(int gangNoIn, CityMapTileScript cmtsIn) {

        List<DialogueNode> dialogueBlock = new List<DialogueNode>();

        string playerSpritePath = "CharacterPortraits/ProtagonistPortrait";
        string playerName = gameDataScript.allAlliesContainerList[0].characterName;

        // This fixed speaker name and sprite, like the contractor lookups and the criminal list
        // below, are not referenced by any node this method builds.
        string speaker1SpritePath = "CharacterPortraits/Danny Burke";
        string speaker1Name = "Danny Burke";

        int mimicPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        int sabotagePos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int sentinelPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int harbingerPos = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        List<CharacterContainer> criminalContainers = gameDataScript.currentLevelCriminalContainerList;

        //This is the middle of the mission position and rotation
        Vector3 cameraStartPosition1 = new Vector3(21.81f, 6.0f, -25.00f);
        // This is passed to MissionDialogue together with the position above, using the same four
        // flags as the other pre-combat dialogues.
        Vector3 cameraStartRotation1 = new Vector3(45.0f, 90.0f, 0.00f);

        int iterator = 0;

        // The narration and the player's opening question share one node, separated by "\n\n".
        string parentText0 = "<color=cyan>[The sirens are playing your song. This place is going to be cop central in under two minutes. Time to wrap this up.]</color>\n\nWhy are you gunning for the survivalists?";
        List<DialogueLink> parentLinks0 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        DialogueNode parentDN0 = new DialogueNode(iterator, parentText0, false, parentLinks0, playerSpritePath, playerName, 0, -1, -1);
        dialogueBlock.Add(parentDN0); iterator += 1;

        string childText0 = "No shortage of violent sociopaths in Reiker. Why them and not the mob or the churchers? They're all playing the same game.";
        List<DialogueEffect> contractorEffects0 = new List<DialogueEffect>();
        DialogueEffect contractorEffect0 = new DialogueEffect(16, -1);
        contractorEffects0.Add(contractorEffect0);
        List<DialogueLink> childLinks0 = new List<DialogueLink>() { new DialogueLink(iterator + 1) };
        // The second node links to index 2, although this block ends after index 1.
        DialogueNode childDN0 = new DialogueNode(iterator, childText0, false, childLinks0, playerSpritePath, playerName, 0, -1, contractorEffects0, -1);
        dialogueBlock.Add(childDN0); iterator += 1;

        // The returned block holds just the two player nodes, indices 0 and 1.
        MissionDialogue dialogueBlockOut = new MissionDialogue(dialogueBlock, cameraStartPosition1, cameraStartRotation1, true, true, false, true);
        return dialogueBlockOut;                                  
    }
}
