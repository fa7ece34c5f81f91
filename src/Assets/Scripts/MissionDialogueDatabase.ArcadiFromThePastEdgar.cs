/*
 * Builds the pre-mission dialogue trees for three encounters as part of MissionDialogueDatabase:
 * an ambush on a cab, a roadside interrogation by survivalists, and a churcher standoff at a
 * garage. Each method follows the same order. It picks speakers from
 * gameDataScript.currentLevelCriminalContainerList through GetSpeakerPositions, reorders them with
 * MoveSpeakersToStartOfCriminalContainerList, then appends DialogueNode objects whose first
 * argument is the running counter d. Every DialogueLink target is written relative to that
 * counter. Option nodes have empty text and several links, some gated by a
 * DialogueAdvantageRequisite skill or stat check. A node with an empty link list closes its
 * branch, and the finished list is wrapped in a MissionDialogue with a fixed camera position and
 * rotation for the scene.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic; //Needed for lists
using System.Linq;
//My first script proper. Herein we create all the mission dialouge objects which we create in most interactable mission scripts

public partial class MissionDialogueDatabase : MonoBehaviour {

	//#01
    //ARCADI
    public MissionDialogue GetArcadiEncounterPreMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn) {
        // Nodes are appended in the order they appear on the main path, and links name other nodes
        // by their index d, so the insertion order and the d++ after each Add must stay in step.
        List<DialogueNode> dialogueNodes = new List<DialogueNode>();
        //Reminder: CharacterPortrait Paths: ProtagonistPortrait, DaleJoe, Hiker, Jock

        //Data image: String portraitPath, String name, int posePos, int emotePos, int gender, Vector3 pos, Vector3 rot
        List<CharacterContainer> currentCharacters = gameDataScript.currentLevelCriminalContainerList;
        //Total Number of each gang types speakers
        List<int> gangSpeakerNumbers = new List<int> { 3, 0 };
        //Gang role assignment in following order: leader
        List<int> gangSpeakerRoles = new List<int> { -1, -1 };
        // The speakers come from the gang of the first criminal in the list, so the list must not
        // be empty. The returned positions index into currentCharacters, and this scene reads
        // speakerPos[0] and speakerPos[1], so fewer than two returned positions makes the second
        // read throw.
        List<int> speakerPos = GetSpeakerPositions(currentCharacters[0].gangNo, currentCharacters, gangSpeakerNumbers, gangSpeakerRoles, cmtsIn, false);
        //Makes sure speaker positions are at the head of the char container list
        speakerPos = MoveSpeakersToStartOfCriminalContainerList(speakerPos, currentCharacters);

        // speakerOne voices the second mafioso in nodes 5 and 7, and speakerTwo voices the mafioso
        // who threatens the driver. Both gender values later index the Enums pronoun arrays, so
        // they must be within those arrays' range.
        int speakerOne = speakerPos[0];
        string speakerOneName = currentCharacters[speakerOne].characterName;
        string speakerOnePath = currentCharacters[speakerOne].portraitLocation;
        int speakerOneGender = currentCharacters[speakerOne].gender;

        int speakerTwo = speakerPos[1];
        string speakerTwoName = currentCharacters[speakerTwo].characterName;
        string speakerTwoPath = currentCharacters[speakerTwo].portraitLocation;
        int speakerTwoGender = currentCharacters[speakerTwo].gender;

        //Camera position
        Vector3 camPos = new Vector3(37.27f, 6f, -29.13f);
        // Fixed camera values for this scene, handed unchanged to the MissionDialogue constructor
        // at the end. Nothing here derives them from cmtsIn.
        Vector3 camRot = new Vector3(45, 180, 0);

        // Logs the size of the criminal list and the number of entries in gangSpeakerNumbers (2
        // here), for tracing speaker selection.
        Debug.Log("MissionDialogueDatabase.GetArcadiPreEncounter. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + gangSpeakerNumbers.Count);

        // d starts at 0 and every Add in this method is followed by d++. So each node's index
        // equals its list position, and d + 1 points at the node added next.
        int d = 0;
        //First lines where the cab is attacked by two mafioso
        string conCharIndeterminate8 = "<color=cyan>[Reiker's old industrial district is a huddle of dilapidated buildings offering little more than a run down reminder of the city's decline. Most of its buildings stand reserved for cultural reasons, waiting for a renewal effort the city never seems able to muster the funding for. It's mostly abandoned, with some light industry clinging on. It's also a good spot for an ambush.]</color>";
        // Node 0: scene-setting narration shown with the protagonist portrait and the name of the
        // first entry in allAlliesContainerList, which must therefore be non-empty.
        dialogueNodes.Add(new DialogueNode(d, conCharIndeterminate8, false, new List<DialogueLink> { new DialogueLink(d + 1) }, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0, -1, -1));
        d++;
        //0 Mafioso opening line
        string conChar8 = "<color=cyan>[The Mafioso has the look of a " + Enums.genderNounLower[speakerTwoGender] + " who has broken many things, animate and inanimate, in " + Enums.possessivePronounsLower[speakerTwoGender] + " life, and hasn't lost much sleep about it.]</color>\n\nTwo ways this can go down, pal. You give us the keys and cargo, we give you a few touches to make it look convincing and send you on your way.";
        // Node 1: the gendered noun and pronoun are joined into the string when this method runs,
        // so they follow speakerTwo's gender at build time, not when the line is shown.
        dialogueNodes.Add(new DialogueNode(d, conChar8, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerTwo].portraitLocation, currentCharacters[speakerTwo].characterName, 1, -1, -1));
        d++;
        //Option B Driver front and centre:
        string conChar9 = "<color=cyan>[People tend to go one of two ways in situations like this: back down and broadcast fear signals or, if pushed too far on the wrong day, hysterically escalate the situation. The driver's doing neither. Ice chip blue eyes calmly regard the Mafioso. Difficult to say if the impression of ease indicates a familiarity with danger, confidence or indifference to the outcome.]</color>\n\nWhat is option B?";
        // Node 2: the driver is not taken from the criminal list. Its portrait path and display
        // name are literal strings, so it uses no speaker slot.
        dialogueNodes.Add(new DialogueNode(d, conChar9, false, new List<DialogueLink> { new DialogueLink(d + 1) }, "CharacterPortraits/ArcadiC", "Driver", 0, -1, -1));
        d++;
        //Mafioso: Replies with pleasant curiosity
        string conChar10 = "<color=cyan>[The Mafioso seems genuinely pleased, to be asked the question. " + Enums.possessivePronounsUpper[speakerTwoGender] + " sneer is nasty and dangerous.]</color>\n\nIt's difficult to describe. It's one of those things that loses much of its colour in translation, comrade. Be best if I demonstrate.";
        // Node 3: uses possessivePronounsUpper because the pronoun starts a sentence.
        dialogueNodes.Add(new DialogueNode(d, conChar10, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerTwo].portraitLocation, currentCharacters[speakerTwo].characterName, 1, -1, -1));
        d++;
        //Player: Shrugs and agrees to be demonstrated
        string conChar11 = "<color=cyan>[The driver shrugs. He looks like he has enough iron in his blood to take a punch, and fast enough so he wouldn't have to. His accent's as thick as Siberian ice, and drifts in from somewhere east of the Volga.]</color>\n\nI am quick learner. Go ahead. ";
        dialogueNodes.Add(new DialogueNode(d, conChar11, false, new List<DialogueLink> { new DialogueLink(d + 1) }, "CharacterPortraits/ArcadiC", "Driver", 0, -1, -1));
        d++;
        //Critical Failure: Mafioso 1 totally loses patience 
        string conChar12 = "Aww fuck's sake. Not this shit again.\n\n<color=cyan>[The second Mafioso isn't muscle, or at least not anymore. Your money's on middle management. The tired, irritated timbre of " + Enums.possessivePronounsLower[speakerOneGender] + " voice suggests this is a go to routine for the duo.]</color>\n\nStick to the damn plan.";
        // Node 5: the first line from speakerOne, with its pronoun taken from speakerOneGender.
        // Nodes 5 to 8 alternate between the two mafiosi.
        dialogueNodes.Add(new DialogueNode(d, conChar12, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerOne].portraitLocation, currentCharacters[speakerOne].characterName, 1, -1, -1));
        d++;
        //Mafioso 2: Asks for the 'plan'
        string conChar13 = "I'm improvising! The boss said we need to use our init...";
        dialogueNodes.Add(new DialogueNode(d, conChar13, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerTwo].portraitLocation, currentCharacters[speakerTwo].characterName, 1, -1, -1));
        d++;
        //Mafioso 1
        string conChar14 = "Shut the fuck up. Your 'improvisations' have a way of generating corpses and heat. Need I remind you of why the boss sent me to babysit you? Stick to the fucking plan or you'll end up floating on the tide.";
        dialogueNodes.Add(new DialogueNode(d, conChar14, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerOne].portraitLocation, currentCharacters[speakerOne].characterName, 1, -1, -1));
        d++;
        //Mafioso 2
        string conChar15 = "<color=cyan>[The mafioso bristles. For a moment, it looks like things are going to get interesting, but " + Enums.personalPronounsLower[speakerTwoGender] + " nods to the driver and unclenches " + Enums.possessivePronounsLower[speakerTwoGender] + " teeth.]</color>\n\nLooks like we got off on the wrong foot there, pal. I can offer you three centuries by way of... compensation for your inconvenience. Sounds good, right?";
        dialogueNodes.Add(new DialogueNode(d, conChar15, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerTwo].portraitLocation, currentCharacters[speakerTwo].characterName, 1, -1, -1));
        d++;
        //OPTIONS: friendly banter/bribery
        string conChar16 = "<color=cyan>[You suspect the driver's not even the vehicle's owner, and you know he isn't going to accept. Something else is at play here. Need to do something before this boils over.]</color>";
        // Node 9 leads straight into the only choice in this scene.
        dialogueNodes.Add(new DialogueNode(d, conChar16, false, new List<DialogueLink> { new DialogueLink(d + 1) }, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0, -1, -1));
        d++;
        //Skippable with Bypass
        string conChar17 = "";
        // Node 10 is an option node with empty text, true as the third argument and two links. The
        // plain option goes to d + 1 (node 11, the failed attempt). The Bypass option goes to d +
        // 2 (node 12) and is gated by a Bypass skill requirement with a fixed value of 24. The two
        // outcome nodes must therefore stay in that order directly after this one.
        DialogueNode dialogueAthletics1 = new DialogueNode(d, conChar17, true, new List<DialogueLink> { new DialogueLink(d + 1, "Attempt to discreetly alert the driver to your presence"), new DialogueLink(d + 2, "[Bypass] Discreetly alert the driver to your presence", new DialogueAdvantageRequisite((int)Enums.dialogueEffectRequirements.Skill, (int)Enums.charSkillsEnum.Bypass, 24, 1)) }, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0, -1, -1);
        dialogueNodes.Add(dialogueAthletics1);
        d++;
        //Failed attempt
        string conChar19 = "<color=cyan>[As you move out of your hiding spot, a boot scrapes the ground, alerting the mafiosi to your presence. Nice going, Sam.]</color>";
        // Node 11 has no links, so the failed approach ends the dialogue here and never reaches
        // the greeting at node 13.
        dialogueNodes.Add(new DialogueNode(d, conChar19, false, new List<DialogueLink> { }, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0, -1, -1));
        d++;
        //Successful bypass
        string conChar18 = "<color=cyan>[You carefully move from your hiding spot. The driver picks up the movement with a casual glance and offers a minute nod.]</color>";
        // Node 12 is reached only through the Bypass option and continues into the greeting.
        dialogueNodes.Add(new DialogueNode(d, conChar18, false, new List<DialogueLink> { new DialogueLink(d + 1) }, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0, -1, -1));
        d++;
        string conChar20 = "<color=cyan>[You cross your arms. Interrupt the failing negotiations with a cough.]</color>\n\nEvening, fellas.";
        List<DialogueEffect> dialogueGoesWrongEffectList = new List<DialogueEffect>();
        // The effect for the greeting at node 13. The same constructor arguments appear on the
        // churchers' closing line in GetEdgarEncounterPreMissionDialogue.
        DialogueEffect effectOne = new DialogueEffect(true, false, 0,0,-1);
        dialogueGoesWrongEffectList.Add(effectOne);
        // This DialogueNode overload takes the effect list just before the final -1, so the effect
        // is tied to the greeting node itself.
        dialogueNodes.Add(new DialogueNode(d, conChar20, false, new List<DialogueLink> { new DialogueLink(d + 1) }, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0, -1, dialogueGoesWrongEffectList, -1));
        d++;
        string conChar21 = "<color=cyan>[The mafiosi whirl to face you.]\n\n</color>Aw shit, it's him.";
        // Node 14 closes the success branch. The tree therefore has two end points, nodes 11 and
        // 14.
        dialogueNodes.Add(new DialogueNode(d, conChar21, false, new List<DialogueLink> { }, currentCharacters[speakerTwo].portraitLocation, currentCharacters[speakerTwo].characterName, 1, -1, -1));
        d++;


        // Wraps the 15 nodes (indices 0 to 14) with the scene camera. The four flags and the two
        // trailing -1 values are the same in all three methods here.
        MissionDialogue arcadiPreEncounterDialogue = new MissionDialogue(dialogueNodes, camPos, camRot, true, true, false, true, -1, -1);
        return arcadiPreEncounterDialogue;
    }

    //#2
    //FROM THE PAST
    public MissionDialogue GetFromThePastPreMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn) {
        // Here the node count depends on which allies are in the team. All link targets are
        // relative to d, so the optional blocks insert nodes without breaking the chain.
        List<DialogueNode> dialogueNodes = new List<DialogueNode>();
        //Reminder: CharacterPortrait Paths: ProtagonistPortrait, DaleJoe, Hiker, Jock

        //Main char level info
        string mainCharPortrait = "CharacterPortraits/ProtagonistPortrait";
        // The protagonist's name is read from the first entry of allAlliesContainerList, which
        // must exist.
        string mainCharName = gameDataScript.allAlliesContainerList[0].characterName;

        //Data image: String portraitPath, String name, int posePos, int emotePos, int gender, Vector3 pos, Vector3 rot. Make sure this tally corresponds to the number of speakers in the pre mission dialogue
        List<CharacterContainer> currentCharacters = gameDataScript.currentLevelCriminalContainerList;
        // Positions of two contractors in the current level team. A value of -1 skips the matching
        // block below. Any other value indexes gameDataScript.currentLevelAllyList for that ally's
        // portrait and name.
        int vigilanteTeamIDPositionArcadi = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int vigilanteTeamIDPositionElena = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);
        //Total Number of each gang types speakers
        List<int> gangSpeakerNumbers = new List<int> { 3, 0 };
        //Gang role assignment in following order: leader
        List<int> gangSpeakerRoles = new List<int> { -1, 0 };
        // gangSpeakerRoles differs from the Arcadi scene only in its second entry (0 instead of
        // -1). The positions returned here feed speakerOne and speakerTwo below.
        List<int> speakerPos = GetSpeakerPositions(currentCharacters[0].gangNo, currentCharacters, gangSpeakerNumbers, gangSpeakerRoles, cmtsIn, false);
        //Makes sure speaker positions are at the head of the char container list
        speakerPos = MoveSpeakersToStartOfCriminalContainerList(speakerPos, currentCharacters);

        int speakerOne = speakerPos[0];
        int speakerOneGender = currentCharacters[speakerOne].gender;
        string speakerOneName = currentCharacters[speakerOne].characterName;
        string speakerOnePath = currentCharacters[speakerOne].portraitLocation;

        string speakerOnePronounUpperCase = Enums.personalPronounsUpper[speakerOneGender];
        string speakerOnePronounLowerCase = Enums.possessivePronounsLower[speakerOneGender];

        int speakerTwo = speakerPos[1];
        int speakerTwoGender = currentCharacters[speakerPos[speakerTwo]].gender;
        string speakerTwoName = currentCharacters[speakerTwo].characterName;
        string speakerTwoPath = currentCharacters[speakerTwo].portraitLocation;

        //Camera position
        Vector3 camPos = new Vector3(17.3f, 9f, -28.7f);
        Vector3 camRot = new Vector3(45, 180, 0);

        // Logs the two chosen positions, with speakerOne labelled as hitman and speakerTwo as
        // enforcer.
        Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Hitman position: " + speakerOne + " enforcer position: " + speakerTwo);
        Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + gangSpeakerNumbers.Count);

        // Nodes 0 and 1 are always added, so any optional block starts at index 2.
        int d = 0;
        string empCharIndeterminate1 = "<color=cyan>[The t-boned cruiser must have rolled half a dozen times to so far depart the black top. Roof lights, inexplicably still functioning, flash red-blue strobes across the tree line.]</color>";
        dialogueNodes.Add(new DialogueNode(d, empCharIndeterminate1, false, new List<DialogueLink> { new DialogueLink(d + 1) }, mainCharPortrait, mainCharName, 0, -1, -1));
        d++;

        string empCharIndeterminate2 = "<color=cyan>[The officer's face looks like road kill. Injured right arm dangling at his side, twitching occasionally. Hard to call where the smash left off and the beating began. Flare of anger.  You lock it down.]</color>";
        dialogueNodes.Add(new DialogueNode(d, empCharIndeterminate2, false, new List<DialogueLink> { new DialogueLink(d + 1) }, mainCharPortrait, mainCharName, 0, -1, -1));
        d++;

        // Runs only when the contractor was found. It adds six nodes: with d = 2, the ally's line
        // is 2, the option node 3, the failure 4, the Presence result 5, the Prowess result 6 and
        // the ally's reply 7. It leaves d at 8.
        if (vigilanteTeamIDPositionArcadi != -1) {
            string empChar1 = "<color=cyan>[Emilia starts moving toward the survivalists.]</color>\n\nI'm putting an end to this right now.";
            // The portrait path is "CharacterPortraits/" followed by the ally's characterName, the
            // same string that is shown as the speaker's name.
            dialogueNodes.Add(new DialogueNode(d, empChar1, false, new List<DialogueLink> { new DialogueLink(d + 1) }, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[vigilanteTeamIDPositionArcadi].characterName, gameDataScript.currentLevelAllyList[vigilanteTeamIDPositionArcadi].characterName, 0, -1, -1));
            d++;
            //convince her to hold off or restrain her:
            string skipLine1 = "";
            // Three options in display order. The Presence check (value from
            // GetDialogueSkillCheckValue(7, 2)) goes to d + 2, the Prowess stat check (fixed value
            // 8) goes to d + 3, and the unconditional attempt goes to d + 1. With d = 3 these
            // resolve to nodes 5, 6 and 4, so the failure node must come first after the option
            // node even though its option is listed last.
            List<DialogueLink> skipLink1 = new List<DialogueLink> { new DialogueLink(d + 2, "[Presence] Convince DeSoto not to attack prematurely", new DialogueAdvantageRequisite((int)Enums.dialogueEffectRequirements.Skill, (int)Enums.charSkillsEnum.Presence, GetDialogueSkillCheckValue(7, 2), 1)), new DialogueLink(d + 3, "[Prowess] Restrain DeSoto", new DialogueAdvantageRequisite((int)Enums.dialogueEffectRequirements.Stat, (int)Enums.charStatsEnum.Prowess, 8, 1)), new DialogueLink(d + 1, "Attempt to restrain DeSoto") };
            DialogueNode skipNode1 = new DialogueNode(d, skipLine1, true, skipLink1, mainCharPortrait, mainCharName, 0, -1, -1);
            dialogueNodes.Add(skipNode1);
            d++;

            List<DialogueEffect> dialogueTEffectList = new List<DialogueEffect>();
            // Effect for the failed restraint node, built with the two-argument constructor.
            DialogueEffect dialogueTEffect = new DialogueEffect(6, 0);
            dialogueTEffectList.Add(dialogueTEffect);

            string conTWrong = "[You attempt to grab DeSoto. Too slow. She rushes forward, takes aim at the nearest survivalist, fires, misses, and then all hell breaks loose.]";
            // Empty links: a failed restraint ends the dialogue here, so the survivalist
            // conversation after this block is not reached on this path.
            dialogueNodes.Add(new DialogueNode(d, conTWrong, false, new List<DialogueLink> { }, mainCharPortrait, mainCharName, 0, -1, dialogueTEffectList, -1));
            d++;

            string sorEmplLine6 = "You go off like this and we'll be lined up next to him. Hold position. We'll fix this.";
            // The Presence success skips the Prowess node: d + 2 jumps from node 5 to node 7, the
            // ally's reply.
            dialogueNodes.Add(new DialogueNode(d, sorEmplLine6, false, new List<DialogueLink> { new DialogueLink(d + 2) }, mainCharPortrait, mainCharName, 0, -1, -1));
            d++;

            List<DialogueEffect> dialogueSkipEL6EffectList = new List<DialogueEffect>();
            // Effect applied only on the Prowess branch, through the three-argument constructor.
            DialogueEffect dialogueSkipEL6Effect = new DialogueEffect(15, -2, 1);
            dialogueSkipEL6EffectList.Add(dialogueSkipEL6Effect);

            string conSkipEL6 = "<color=cyan>[You grab DeSoto. She attempts to break your grip, nearly manages it, then relaxes.]</color>\n\nKeep your head or we'll be sitting next to him. We'll fix this.";
            // The Prowess result links to d + 1, so both successful branches end up on the same
            // reply node.
            dialogueNodes.Add(new DialogueNode(d, conSkipEL6, false, new List<DialogueLink> { new DialogueLink(d + 1) }, mainCharPortrait, mainCharName, 0, -1, dialogueSkipEL6EffectList, -1));
            d++;

            string sorEmplLine7 = "If this man dies, I'm holding you personally responsible.";
            // After this node d is 8, and the chain continues into the survivalists' demands.
            dialogueNodes.Add(new DialogueNode(d, sorEmplLine7, false, new List<DialogueLink> { new DialogueLink(d + 1) }, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[vigilanteTeamIDPositionArcadi].characterName, gameDataScript.currentLevelAllyList[vigilanteTeamIDPositionArcadi].characterName, 0, -1, -1));
            d++;
        }
        //Campaign Character
        string empCharSum1 = "Precinct 22. Staffing levels. Location of comms room and armoury. Armoury inventory. Response time from nearest precinct housing an emergency response unit. Talk, then you walk. It's that simple.";
        // The first survivalist line is node 2 when the contractor is absent and node 8 when
        // present. In this scene speakerOne's lines pass 1, 0 and speakerTwo's lines pass 1, 1,
        // where the other scenes pass 1, -1.
        dialogueNodes.Add(new DialogueNode(d, empCharSum1, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerOne].portraitLocation, currentCharacters[speakerOne].characterName, 1, 0, -1));
        d++;

        string empCharIndeterminate3 = "<color=cyan>[Planning a raid on a precinct house. Aggressive, even by inimitable survivalist standards. The survivalist isn't lying. They'll let him walk. To the hole he will dig under the gentle persuasion of a rifle.]</color>";
        dialogueNodes.Add(new DialogueNode(d, empCharIndeterminate3, false, new List<DialogueLink> { new DialogueLink(d + 1) }, mainCharPortrait, mainCharName, 0, -1, -1));
        d++;

        // The form of address is read from officerAddressHigher by speakerOneGender, because
        // speakerTwo is speaking to speakerOne.
        string empCharSum2 = "" + Enums.officerAddressHigher[speakerOneGender] + " , if I may?";
        // speakerTwo's lines use the path and name read once above, rather than indexing
        // currentCharacters again as speakerOne's lines do.
        dialogueNodes.Add(new DialogueNode(d, empCharSum2, false, new List<DialogueLink> { new DialogueLink(d + 1) }, speakerTwoPath, speakerTwoName, 1, 1, -1));
        d++;

        string empCharSum3 = "<color=cyan>[Flash of irritation. A brusque nod.]</color>\n\nSpeak your mind, Corporal.";
        dialogueNodes.Add(new DialogueNode(d, empCharSum3, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerOne].portraitLocation, currentCharacters[speakerOne].characterName, 1, 0, -1));
        d++;

        string empCharSum4 = "Beating the shit out of this lackey of the corrupt state is good for morale, but it won't make him talk.";
        dialogueNodes.Add(new DialogueNode(d, empCharSum4, false, new List<DialogueLink> { new DialogueLink(d + 1) }, speakerTwoPath, speakerTwoName, 1, 1, -1));
        d++;

        string empCharSum5 = "Explain yourself.";
        dialogueNodes.Add(new DialogueNode(d, empCharSum5, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerOne].portraitLocation, currentCharacters[speakerOne].characterName, 1, 0, -1));
        d++;

        string empCharSum6 = "It's simple. He wants to live and thinks the best way to make that happen is to clam up and hope his pals show.";
        dialogueNodes.Add(new DialogueNode(d, empCharSum6, false, new List<DialogueLink> { new DialogueLink(d + 1) }, speakerTwoPath, speakerTwoName, 1, 1, -1));
        d++;

            // Optional single node between two corporal lines. Its link and the next line's index
            // both come from d, so leaving it out shifts every later index down by one.
            if (vigilanteTeamIDPositionElena != -1) {
            string empCharElena2 = "<color=cyan>[Elena's eyes are fixed on the corporal. Her words are low and calculating.]</color>\n\nYou want to live too, don't you?";
            // Same naming rule as the other ally: the portrait path is built from the ally's
            // characterName.
            dialogueNodes.Add(new DialogueNode(d, empCharElena2, false, new List<DialogueLink> { new DialogueLink(d + 1) }, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[vigilanteTeamIDPositionElena].characterName, gameDataScript.currentLevelAllyList[vigilanteTeamIDPositionElena].characterName, 0, -1, -1));
            d++;
        }

        // The corporal's reply is added whether or not the Elena line ran, so the chain from the
        // previous node always reaches it.
        string empCharSum7 = "<color=cyan>[The corporal raises the policeman's injured arm, nods to the ring, lowers it again with surprising care.]</color>\n\nMarried. Probably has a kid. We need to escalate: crank up the pain, until it overrides his desire to see them again. I've had some... hands on experience in this area on my second tour.";
        dialogueNodes.Add(new DialogueNode(d, empCharSum7, false, new List<DialogueLink> { new DialogueLink(d + 1) }, speakerTwoPath, speakerTwoName, 1, 1, -1));
        d++;
        string empCharSum8 = "Make this happen and I'll do the same for your sergeant stripes. All yours corporal.";
        dialogueNodes.Add(new DialogueNode(d, empCharSum8, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerOne].portraitLocation, currentCharacters[speakerOne].characterName, 1, 0, -1));
        d++;
        string empCharSum9 = "Yank the battery from the truck, and I'll need a pair of cables, pair of wire cutters.";
        dialogueNodes.Add(new DialogueNode(d, empCharSum9, false, new List<DialogueLink> { new DialogueLink(d + 1) }, speakerTwoPath, speakerTwoName, 1, 1, -1));
        d++;
        string empCharSum10 = "You heard. Get it done!";
        dialogueNodes.Add(new DialogueNode(d, empCharSum10, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerOne].portraitLocation, currentCharacters[speakerOne].characterName, 1, 0, -1));
        d++;


        string skipLine = "";
        // Final choice. The Bypass skill check (value from GetDialogueSkillCheckValue(3, 0)) is
        // linked to d + 1, and the plain attack option to d + 2.
        List<DialogueLink> skipLink = new List<DialogueLink> { new DialogueLink(d + 1, "[Bypass] Reposition while the survivalists are busy", new DialogueAdvantageRequisite((int)Enums.dialogueEffectRequirements.Skill, (int)Enums.charSkillsEnum.Bypass, GetDialogueSkillCheckValue(3, 0), 1)), new DialogueLink(d + 2, "Attack the survivalists") };
        DialogueNode skipNode = new DialogueNode(d, skipLine, true, skipLink, mainCharPortrait, mainCharName, 0, -1, -1);
        dialogueNodes.Add(skipNode);
        d++;

        List<DialogueEffect> dialogueEffect1List = new List<DialogueEffect>();
        // Effect (2, 3) is attached only to the repositioning node reached through the Bypass
        // option.
        DialogueEffect dialogueEffect1 = new DialogueEffect(2, 3);
        dialogueEffect1List.Add(dialogueEffect1);

        string con12 = "<color=cyan>[You take the opportunity to reposition further than usual as the survivalists hustle to fulfil the grim request. Reiker needs more officers like this one. You aren't letting this happen.]</color>";
        // No links: the repositioning branch ends the dialogue with its effect.
        dialogueNodes.Add(new DialogueNode(d, con12, false, new List<DialogueLink> { }, mainCharPortrait, mainCharName, 0, -1, dialogueEffect1List, -1));

        //if you don't skip the line of dialogue
        string con13 = "<color=cyan>[You call out, ordering a halt their activities. The survivalists react instantly. Frenzied movement, bodies diving for cover, weapons snapping to position. Before all hell breaks loose, the survivalist running the interrogation calls out a single word. The word is both a question and a name.]</color>";
        // Another end node, with no links and no effect list.
        dialogueNodes.Add(new DialogueNode(d, con13, false, new List<DialogueLink> { }, mainCharPortrait, mainCharName, 0, -1, -1));

        //We've filled our dialogue, time to close it off
        MissionDialogue bootleggingPreEncounterDialogue = new MissionDialogue(dialogueNodes, camPos, camRot, true, true, false, true, -1, -1);
        return bootleggingPreEncounterDialogue;
    }

    //CHURCHER SCRIPTS
    //#3
    //EDGAR
    public MissionDialogue GetEdgarEncounterPreMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn) {
        // The node layout here does not depend on the team, so every index below is fixed.
        List<DialogueNode> dialogueNodes = new List<DialogueNode>();
        //Reminder: CharacterPortrait Paths: ProtagonistPortrait, DaleJoe, Hiker, Jock

        //Main char --
        string mainCharPortrait = "CharacterPortraits/ProtagonistPortrait";
        string mainCharName = gameDataScript.allAlliesContainerList[0].characterName;
        //-- and portrait for dialogue skip line
        string edgarPortrait = "CharacterPortraits/Edgar Kowalski";
        string edgarName = "Lord of Flame";

        //Data image: String portraitPath, String name, int posePos, int emotePos, int gender, Vector3 pos, Vector3 rot. ! Make sure this tally corresponds to the number of speakers in the pre mission dialogue
        List<CharacterContainer> currentCharacters = gameDataScript.currentLevelCriminalContainerList;
        //Total Number of each gang types speakers
        List<int> gangSpeakerNumbers = new List<int> { 0 };
        //Gang role assignment in following order: leader
        List<int> gangSpeakerRoles = new List<int> { -1 };
        // gangSpeakerNumbers and gangSpeakerRoles have one entry each here. Only speakerPos[0] is
        // read, so at least one position must come back.
        List<int> speakerPos = GetSpeakerPositions(currentCharacters[0].gangNo, currentCharacters, gangSpeakerNumbers, gangSpeakerRoles, cmtsIn, false);
        //Makes sure speaker positions are at the head of the char container list
        speakerPos = MoveSpeakersToStartOfCriminalContainerList(speakerPos, currentCharacters);
        int speakerOne = speakerPos[0];
        string speakerOne_Name = currentCharacters[speakerOne].characterName;
        string speakerOnePath = currentCharacters[speakerOne].portraitLocation;
        int speakerOneGender = currentCharacters[speakerOne].gender;

        //Camera position
        Vector3 dialogueCamPos = new Vector3(3.3f, 6f, -17.55f);
        // The y value of the rotation is 135 here, against 180 in the other two scenes.
        Vector3 camRot = new Vector3(45, 135, 0);

        Debug.Log("MissionDialogueDatabase.GetEdgarPreEncounter. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + gangSpeakerNumbers.Count);

        // Nodes 0 to 4 form a straight chain; the only branch is the option node at index 5.
        int d = 0;

        //Churcher reacts to Edgar leaving garage
        string con89 = "To arms brethren! The Lord of Flame is upon us!\n\n<color=cyan>[The terror in the cultist's voice gives it enough edge to cut sheet metal. Another churcher piles out of the garage as if their life depended on it.]</color>";
        // Node 0: speakerOne, the churcher, raises the alarm.
        dialogueNodes.Add(new DialogueNode(d, con89, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerOne].portraitLocation, currentCharacters[speakerOne].characterName, 1, -1, -1));
        d++;

        //Mission pretext
        string con90 = "<color=cyan>[Lord of Flame, huh? Doesn't feel like you've put a big enough dent in churcher operations to merit the name, but it sounds neat. It's something you could get used to.]</color>";
        dialogueNodes.Add(new DialogueNode(d, con90, false, new List<DialogueLink> { new DialogueLink(d + 1) }, mainCharPortrait, mainCharName, 0, -1, -1));
        d++;

        string con90alt = "<color=cyan>[The churcher points. Not to you, but to a man in a high visibility jacket who is frantically manipulating a device attached to the garage wall.]</color>\n\nHurry! We gotta stop him!";
        // Node 2 goes back to the same churcher, so speakerOne voices every criminal line in this
        // scene.
        dialogueNodes.Add(new DialogueNode(d, con90alt, false, new List<DialogueLink> { new DialogueLink(d + 1) }, currentCharacters[speakerOne].portraitLocation, currentCharacters[speakerOne].characterName, 1, -1, -1));
        d++;

        string con90altt = "<color=cyan>[So, it turns out you're not the Lord of Flame. Can't help but feel slight disappointment. It would have looked good on your CV.]</color>";
        dialogueNodes.Add(new DialogueNode(d, con90altt, false, new List<DialogueLink> { new DialogueLink(d + 1) }, mainCharPortrait, mainCharName, 0, -1, -1));
        d++;

        //Line of opportunity
        string con91 = "<color=cyan>[If this guy's bothering the churchers, that puts you on the same side of the line. He's evidently good at it, so it makes sense to get acquainted. What's the worst that can happen?]</color>";
        dialogueNodes.Add(new DialogueNode(d, con91, false, new List<DialogueLink> { new DialogueLink(d + 1) }, mainCharPortrait, mainCharName, 0, -1, -1));
        d++;

        //Conceal character link
        string skipLine = "";
        // Options in display order. The plain attack goes to d + 1 (node 6), and the Presence
        // check (value from GetDialogueSkillCheckValue(7, 1)) goes to d + 2 (node 7).
        List<DialogueLink> skipLink = new List<DialogueLink> { new DialogueLink(d + 1, "Attack the Churchers"), new DialogueLink(d + 2, "[Presence] Distract the churchers", new DialogueAdvantageRequisite((int)Enums.dialogueEffectRequirements.Skill, (int)Enums.charSkillsEnum.Presence, GetDialogueSkillCheckValue(7, 1), 1)) };
        DialogueNode skipNode = new DialogueNode(d, skipLine, true, skipLink, mainCharPortrait, mainCharName, 0, -1, -1);
        dialogueNodes.Add(skipNode);
        d++;

        string con92 = "<color=cyan>[You move forward to intercept the churchers. You must protect the Lord of Flame!]</color>";
        // Node 6 has no links, so the attack path ends the dialogue at once.
        dialogueNodes.Add(new DialogueNode(d, con92, false, new List<DialogueLink> { }, mainCharPortrait, mainCharName, 0, -1, -1));
        d++;

        //conceal dialogue
        string concealDia1 = "<color=cyan>[You step out from your hiding spot.]</color>\n\nWoah, what's the hurry friend? My name's Pastor Joseph Bibs and I'm here to ask you a question: have you been saved by the Lord of Flame?";
        // Node 7 opens the Presence branch: the protagonist speaks, then Edgar at node 8, then the
        // churcher at node 9.
        dialogueNodes.Add(new DialogueNode(d, concealDia1, false, new List<DialogueLink> { new DialogueLink(d + 1) }, mainCharPortrait, mainCharName, 0, -1, -1));
        d++;

        string dselConClde4 = "Nice try, but I'm not falling for that one again, Pastor Joseph Bibs. I don't want any more jazz albums. They irritate my cat. Go away.";
        // Uses the fixed edgarPortrait and edgarName, so this line does not depend on which
        // criminals the level spawned.
        dialogueNodes.Add(new DialogueNode(d, dselConClde4, false, new List<DialogueLink> { new DialogueLink(d + 1) }, edgarPortrait, edgarName, 0, -1, -1));
        d++;

        List<DialogueEffect> sorEmEList = new List<DialogueEffect>();
        // Same effect arguments as the greeting node in the Arcadi scene, attached here only to
        // the last line of the Presence branch.
        DialogueEffect sorEmEEffect = new DialogueEffect(true, false, 0, 0, -1);
        sorEmEList.Add(sorEmEEffect);
        string scorEmplLine1 = "<color=cyan>[The churchers are already panicking and off balance. The surprise at your unexpected appearance pushes them farther toward losing the initiative.]</color>\n\nWha- what the?";
        // Node 9 has no links, so the Presence branch ends on the churcher's reaction with the
        // effect attached.
        dialogueNodes.Add(new DialogueNode(d, scorEmplLine1, false, new List<DialogueLink> { }, currentCharacters[speakerOne].portraitLocation, currentCharacters[speakerOne].characterName, 1, -1, sorEmEList, -1));
        d++;

        // Wraps nodes 0 to 9 with this scene's camera position and rotation.
        MissionDialogue edgarPreEncounterDialogue = new MissionDialogue(dialogueNodes, dialogueCamPos, camRot, true, true, false, true, -1, -1);

        return edgarPreEncounterDialogue;
    }
}
