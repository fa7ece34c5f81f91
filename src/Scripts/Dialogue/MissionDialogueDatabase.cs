/*
 * Builds three scripted mission conversations and returns each as a MissionDialogue holding a list
 * of DialogueNode objects: a street encounter with an injured actor, a standoff with a mafia
 * enforcer, and a one-node narration shown before an ambush. Each builder appends nodes in order
 * while a counter supplies the node id, so a node's id always equals its index in the list. Links
 * point forward by offsets from that counter. Optional party members, found through
 * GetVigilanteWithPassedIDPositionInCurrentLevelTeam, insert extra lines without breaking later
 * links, because every branch offset spans only nodes that are always added. Speaker names,
 * portraits and pronouns are read from gameDataScript lists while the tree is built, so those
 * lists must be filled before any builder runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class MissionDialogueDatabase : MonoBehaviour
{

    /// <summary>
    /// Returns the injured-actor encounter as a mostly linear chain that splits at two choice
    /// nodes. With no optional allies the ids run as follows: 0-7 are the opening exchange, 8 is
    /// the Medicine choice, 9 is the failed diagnosis (an ending), 10-12 are the diagnosis, 13 is
    /// the pill choice, 14-17 are the aspirin ending with cash, and 18-27 are the acetaminophen
    /// ending with cash and skill. Each ally found in the team adds nodes at fixed spots and shifts
    /// every later id up by the same amount.
    /// </summary>
    public MissionDialogue GetMethodActorNonCombatEncounter(int gangNoIn, CityMapTileScript cmtsIn)
    {

        // Nodes must be added in id order. Each Add is followed by one counter increment, which
        // keeps the counter equal to diaNodes.Count so that counter + 1 always names the next node
        // appended.
        List<DialogueNode> diaNodes = new List<DialogueNode>();
        string unique_portraitLocation = "CharacterPortraits/ProtagonistPortrait";
        // Element 0 of allAlliesContainerList supplies the name shown beside the protagonist
        // portrait, and the other builders in this class use it the same way.
        string unique_speakerName = gameDataScript.allAlliesContainerList[0].characterName; 
        // The actor's portrait path and name are fixed literals rather than being read from a
        // character container, so they do not depend on which criminals or allies are loaded.
        string unique_portraitLocation1 = "CharacterPortraits/Studley";
        string unique_speakerName1 = "Studley Bronson";
        string unique_speakerName2 = "???"; 
        // The code treats -1 as "not in the current team" and any other value as an index into
        // gameDataScript.currentLevelAllyList. The tag blocks below use that index to fetch the
        // ally's name and portrait.
        int caseId = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase); // 2
        int eowynId = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto); // 1
        int edgarId = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar); // 4
        int arcadiId = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi); // 3  

        // Camera
        Vector3 tempCamPos = new Vector3(30.2f, 6.0f, -23.47f);
        // Both camera vectors are only stored here and handed to the MissionDialogue constructor
        // at the end of the method.
        Vector3 tempCamRot = new Vector3(45, 45, 0);

        // Build Nodes
        int unique_diaNodeCounter = 0;

        // Intro
        string text = "<color=cyan>[The groans coming from the guy sprawled on the pavement suggest he's having a really good time or a really bad one. Context considered, you're going with the latter.]</color>\n\nNeed some help?";
        // A plain node gets one unlabelled link to counter + 1. That is the next node appended,
        // whatever id it ends up with after optional inserts.
        List<DialogueLink> links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        // The trailing integer is 0 on protagonist and ally lines and 3 on the actor's lines
        // throughout this method, and it is passed straight through to DialogueNode.
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 0));
        // Incrementing after the Add gives the next node the id that equals its position in
        // diaNodes.
        unique_diaNodeCounter += 1;

        text = "<color=cyan>[His head remains still, but his eyes track your movement... sort of. He squints, as if peering though the wrong end of a telescope.]</color>\n\nJeez man, course I need help. Think I'm laying here for fun?";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
        unique_diaNodeCounter += 1;

        // Eowyn tag

        if (eowynId != -1)
        {
            // This block is added only when that ally is in the team. It adds two nodes, the
            // ally's jab and the actor's reply, and pushes every later id up by 2. The node before
            // and the node after still connect, because each simply points at counter + 1.
            text = "Maybe you got tired carrying the attitude around and decided to take a rest.";
            links = new List<DialogueLink>();
            links.Add(new DialogueLink(unique_diaNodeCounter + 1));
            // The portrait path is "CharacterPortraits/" plus the character name, so a portrait
            // resource named exactly after the character is expected in that folder.
            diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[eowynId].characterName, gameDataScript.currentLevelAllyList[eowynId].characterName, 0));
            unique_diaNodeCounter += 1;

            // The actor's reply to the ally reuses the actor's fixed portrait and name.
            text = "Ouch, burn.";
            links = new List<DialogueLink>();
            links.Add(new DialogueLink(unique_diaNodeCounter + 1));
            diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
            unique_diaNodeCounter += 1;
        }

        // The main line resumes here with the same link pattern whether or not the block above
        // ran.
        text = "Mugged?";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 0));
        unique_diaNodeCounter += 1;

        text = "Mugged? I dunno, sort of mugged. It was a mugging style scenario with defined perpetrator and victim roles, but without the requisite transfer of goods. I bit some weirdo in a mask... no offence or anything, this guy was way weirder than you... muttering mumbo jumbo about a god that came from the stars....";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
        unique_diaNodeCounter += 1;

        // More of the unconditional exchange, one node per speaker turn.
        text = "Back up. You bit a churcher?";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 0));
        unique_diaNodeCounter += 1;

        text = "Yeah man, those religion guys. Clamped my jaws around his ankle and let him have it. Ha, you should have heard him scream! It was totally genuine bro. My screams were too when they were beating the shit out of me. My art is a cruel mistress and suffering is my muse.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
        unique_diaNodeCounter += 1;

        // Case tag
        if (caseId != -1)
        {
            // Two nodes are added when Case is present, and the nested Edgar line can appear only
            // inside this block. Case alone shifts the later ids by 2 here; Case and Edgar
            // together shift them by 3.
            text = "Is your space cadet routine a result of the beating, or have you been drifting around the Kuiper belt since birth?";
            links = new List<DialogueLink>();
            links.Add(new DialogueLink(unique_diaNodeCounter + 1));
            diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[caseId].characterName, gameDataScript.currentLevelAllyList[caseId].characterName, 0));
            unique_diaNodeCounter += 1;

            text = "Nice fedora pal. Tell the 1920s I said 'hello'. Now, why don't you go find a neon lit back alley to deliver a monologue in....";
            links = new List<DialogueLink>();
            links.Add(new DialogueLink(unique_diaNodeCounter + 1));
            diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
            unique_diaNodeCounter += 1;

            // Edgar Tag

            if (edgarId != -1)
            {
                // The Edgar line is narration, but it is shown with Edgar's portrait and name
                // taken from currentLevelAllyList.
                text = "<color=cyan>[Muffled sniggering from within your party causes Case to turn. You catch Edgar hastily stowing his grin. Case inspects everyone in turn then shrugs.]</color>";
                links = new List<DialogueLink>();
                links.Add(new DialogueLink(unique_diaNodeCounter + 1));
                diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[edgarId].characterName, gameDataScript.currentLevelAllyList[edgarId].characterName, 0));
                unique_diaNodeCounter += 1;

            }
        }

        // Continue main tree
        text = "I'm not convinced I want you to explain what happened....";
        // The main tree continues unconditionally from here.
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 0));
        unique_diaNodeCounter += 1;

        text = "Yeah, look, help me out here and I'll tell you about it, maybe even pass on some knowledge. I don't wanna get up in case my brain's become detached and falls out on the pavement, or something.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
        unique_diaNodeCounter += 1;

        // This is a second, separate check on Case that adds one node after the actor's request.
        // Case in the party therefore adds three nodes in total, or four with Edgar, all before
        // the Medicine choice.
        if (caseId != -1) // Case is in party
        {
            // Case Continue
            text = "I'm leaning toward the idea that this has already happened.";
            links = new List<DialogueLink>();
            links.Add(new DialogueLink(unique_diaNodeCounter + 1));
            diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[caseId].characterName, gameDataScript.currentLevelAllyList[caseId].characterName, 0));
            unique_diaNodeCounter += 1;
        }

        // Medicine Branch
        text = ""; // Blank
        // This choice node has blank text and two labelled links. The Medicine option jumps to
        // counter + 2, past the failure node at counter + 1. With no optional allies this node is
        // id 8, so the check leads to 10 and the plain attempt leads to 9.
        links = new List<DialogueLink>();
        // The third requisite argument comes from GetDialogueSkillCheckValue(5, 1), whereas the
        // enforcer checks pass a literal 8. The other arguments are passed as given.
        links.Add(new DialogueLink(unique_diaNodeCounter + 2, "[Medicine] Diagnose Studley's injuries", new DialogueAdvantageRequisite(1, 5, GetDialogueSkillCheckValue(5, 1), 1)));
        links.Add(new DialogueLink(unique_diaNodeCounter + 1, "Attempt to diagnose Studley's injuries"));
        // True is passed here, as on every blank node in this class that offers labelled links.
        // Every other node passes false.
        DialogueNode dialogueNode = new DialogueNode(unique_diaNodeCounter, text, true, links, unique_portraitLocation, unique_speakerName, 0);
        diaNodes.Add(dialogueNode);
        unique_diaNodeCounter += 1;

        // This is the ending for the unskilled attempt. Its links list stays empty, so no node
        // follows it, and it carries no effects.
        text = "<color=cyan>[You can tell that his head has been injured, and he's got some bruises and cuts on his face, or something. You call an ambulance, wait, and leave.]</color>";
        links = new List<DialogueLink>();
        // The protagonist's portrait is used here with 3 as the trailing value, unlike the
        // protagonist's other lines, which use 0.
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 3));
        unique_diaNodeCounter += 1;

        // This is the start of the diagnosis path, reachable only through the Medicine link. It
        // runs straight on to the pill choice.
        text = "<color=cyan>[Facial bruising. Couple of minor lacerations. A visual inspection and pat down reveals no broken bones. Slight pin wheeling in eyes. Reactions sluggish. You raise his head a fraction to examine the point of impact and that makes air hiss between his teeth. Some bleeding around occipital bone, but not enough to get too excited about.]</color>";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 0));
        unique_diaNodeCounter += 1;

        // The protagonist's verdict leads to the actor asking for medication.
        text = "Grade 2 concussion. Get it checked out in hospital and don't fly any planes for a couple days. I'll call you an ambulance.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 0));
        unique_diaNodeCounter += 1;

        text = "Shit bro, it feels like Grade 99 Concussion. Give me something, huh?";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
        unique_diaNodeCounter += 1;

        text = ""; // Blank
        // The second choice sends aspirin to counter + 1 and acetaminophen to counter + 5,
        // skipping the four aspirin nodes. With no optional allies this node is id 13, leading to
        // 14 or 18.
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1, "[Give Studley aspirin]"));
        links.Add(new DialogueLink(unique_diaNodeCounter + 5, "[Give Studley acetaminophen]"));
        DialogueNode dialogueNode2 = new DialogueNode(unique_diaNodeCounter, text, true, links, unique_portraitLocation, unique_speakerName, 0);
        diaNodes.Add(dialogueNode2);
        unique_diaNodeCounter += 1;

        // The aspirin path is four nodes long and ends on the cash node below.
        text = "<color=cyan>[He dry swallows the aspirin, which, you belatedly recall, is a platelet inhibitor. Not the best thing to feed someone who's bleeding. The vague guilt at your incompetence distracts you from pursuing his motivation for biting the churchers.]</color>";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 0));
        unique_diaNodeCounter += 1;

        // The actor's line in the aspirin path.
        text = "<color=cyan>[Ambulance wail honing in. Time to be gone. He's perked up considerably, and picks up on your intention to leave.]</color>\n\nThanks for the help, man, feeling better already. Hoo boy that pill you gave me did the trick. Feelin' good. Think I'll tell those ambulance jockeys to take a hike. Studley's back baby.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
        unique_diaNodeCounter += 1;

        // The protagonist's reply leads into the actor's closing line and cash offer.
        text = "No... I'm, um... a doctor. You need to get checked out.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 0));
        unique_diaNodeCounter += 1;

        text = "You don't sound too sure about that, and you sure as hell don't look like a doctor. Well, okay. Here, take this for the help. I've got a big role coming up and can spare the chicken feed.";
        // Effect

        links = new List<DialogueLink>();
        // The AddCash effect with value 200 is the only effect on the aspirin path.
        DialogueEffect dialogueEffect = new DialogueEffect((int)Enums.dialogueEffectType.AddCash, 200);
        List<DialogueEffect> tempListDiaEffects = new List<DialogueEffect>();
        tempListDiaEffects.Add(dialogueEffect);
        // After the trailing 3 come the optional arguments -1 and the effect list. Every node in
        // this class that carries effects passes -1 in that slot. The empty links list makes this
        // node an ending.
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3, -1, tempListDiaEffects));
        unique_diaNodeCounter += 1;

        // The acetaminophen path starts here and is reached only from the second link of the pill
        // choice.
        text = "<color=cyan>[You pass him an acetaminophen pill, which he dry swallows.]</color>\n\nWant to fill me in?";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 0));
        unique_diaNodeCounter += 1;

        // The actor's explanation runs across several single-link nodes.
        text = "See, man, I'm an artist, an actor. Studley Bronson, you've like, probably heard of me.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
        unique_diaNodeCounter += 1;

        text = "<color=cyan>[Sometimes, a blank stare is as good as an answer. He does a pretty good job of covering up the disappointment.]</color>\n\nWell I haven't been in anything big yet. Played Moses in a school play, almost a speaking role, and have a few male cadaver credits under my belt. But I'm headed for the big time: the silver screen, baby.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
        unique_diaNodeCounter += 1;

        // Last unconditional node before the optional Arcadi line.
        text = "See, I specialise in dog characters: motion capture and voice acting. At first I'm not getting much work, small fry stuff like indie games, and then I think – man, I know what I need: method acting.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
        unique_diaNodeCounter += 1;

        // Arcadi Tag
        if (arcadiId != -1)
        {
            // The Arcadi line is inserted after both choices, so it only shifts the ids of the
            // last few nodes. No branch offset crosses it.
            text = "<color=cyan>[Arcadi closes in. He almost looks a little afraid, and whispers confidentially.]</color>\n\nThis man. He is, how do you say, hipster? In my country, this is not permitted.";
            links = new List<DialogueLink>();
            links.Add(new DialogueLink(unique_diaNodeCounter + 1));
            // Arcadi's portrait and name come from currentLevelAllyList through the index found at
            // the top of the method.
            diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[arcadiId].characterName, gameDataScript.currentLevelAllyList[arcadiId].characterName, 0));
            unique_diaNodeCounter += 1;

        }

        // The protagonist's reply continues the chain whether or not the Arcadi node was added.
        text = "Method acting... for animated dog roles.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 0));
        unique_diaNodeCounter += 1;

        // The actor's account continues over single-link nodes up to the reward node.
        text = "<color=cyan>[Studley gives you dual finger guns, and drops the thumb hammers.]</color>\n\nStraight shootin'. So I start small: digging holes in my backyard, y'know, hiding bones, barking whenever someone passes the window, and before I knew it – bam – I'm not just acting like a dog, I am a dog. Total immersion. ";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
        unique_diaNodeCounter += 1;

        text = "Soon I'm getting friendly with strangers' legs, and chasing the postman. Sometimes, I like shake things up by biting randoms, to increase my range, and avoid type casting as a one-trick postman biter.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
        unique_diaNodeCounter += 1;

        // The protagonist's reply.
        text = "I'd say getting worked over by a couple of churchers is a small price to pay for gaining such vital artistic vision.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 0));
        unique_diaNodeCounter += 1;

        // This is the node just before the reward. Its counter + 1 link reaches the final node
        // below.
        text = "'Zactly, man. The abuse and ignominy the artist must suffer for at the hands of philistines for the furtherance of his craft. Which, by the way, I can teach you a thing or two about.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(unique_diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3));
        unique_diaNodeCounter += 1;

        // Dia effects

        // Reward
        DialogueEffect cashRewardA = new DialogueEffect((int)Enums.dialogueEffectType.AddCash, 200);
        // An AddSkill effect for the Presence skill with the value 2. It goes into the reward list
        // next to a cash effect.
        DialogueEffect incommittalA = new DialogueEffect((int)Enums.dialogueEffectType.AddSkill, (int)Enums.charSkillsEnum.Presence, 2);
        List<DialogueEffect> tempListDiaEffectsB = new List<DialogueEffect>();
        // The list takes dialogueEffect, the same AddCash object already attached to the aspirin
        // ending. Both endings therefore share one effect instance.
        tempListDiaEffectsB.Add(dialogueEffect);
        tempListDiaEffectsB.Add(incommittalA);

        // The reward narration is plain text in brackets, without the cyan colour tags the other
        // narration nodes use.
        text = "[Studley gives you a rambling, incoherent account of his unconventional, avant-garde techniques, thereby increasing your presence skill. He also insists on giving you some cash, which is apparently 'chicken feed' in comparison to what he'll earn from an upcoming silver screen role. You depart just as the ambulance crew arrives, feeling as if you might have concussion too.]";
        links = new List<DialogueLink>();
        // This is the last node of the acetaminophen path. It has no links, and its effect list
        // holds the shared cash effect and the Presence effect.
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation1, unique_speakerName1, 3, -1, tempListDiaEffectsB));
        unique_diaNodeCounter += 1;

        // Create a mission dialogue class and send it back
        MissionDialogue tempMissionDialogue = new MissionDialogue(diaNodes, tempCamPos, tempCamRot, true, true, false, true);

        // The node list, camera position and rotation go into one MissionDialogue. All three
        // builders pass the same four flags: true, true, false, true.
        return (tempMissionDialogue);
    }

    /// <summary>
    /// Builds the mafia standoff. One speaker, the enforcer, is picked from the current level's
    /// criminals. After an optional Case line comes a choice between declining the challenge and a
    /// Prowess option. Each of those paths ends in a second choice between plain engagement and a
    /// Fleetness sucker punch, and the sucker-punch nodes carry an effect that names the enforcer
    /// with the Hostile relationship value.
    /// </summary>
    public MissionDialogue GetIntimidationEncounter(int gangNoIn, CityMapTileScript cmtsIn)
    {

        // Speakers (clunky code, but gets the job done)
        List<CharacterContainer> gangList = gameDataScript.currentLevelCriminalContainerList;
        // One role id and one restriction are supplied. The two lists are passed side by side, so
        // they must have the same length.
        List<int> speakerRoleIds = new List<int> { 2 };
        List<int> speakerRestrictions = new List<int> { -1 };
        // gangList[0].gangNo is read here, so the criminal list must hold at least one entry. The
        // gang number comes from that first criminal, not from gangNoIn.
        List<int> speakerPositions = GetSpeakerPositions(gangList[0].gangNo, gangList, speakerRoleIds, speakerRestrictions, cmtsIn, false);
        // The positions returned by the move replace the first result. From here on, these are the
        // indices used into gangList.
        speakerPositions = MoveSpeakersToStartOfCriminalContainerList(speakerPositions, gangList);

        // Set Variables
        int enforcerTemp = speakerPositions[0]; 
        // The enforcer's index in gangList supplies the name, the portrait and the gender. It is
        // also passed to two nodes and to the hostility effect, so all of them refer to the same
        // criminal.
        string unique_speakerName = gangList[enforcerTemp].characterName;
        string unique_portraitLocation = gangList[enforcerTemp].portraitLocation;

        // The gender value indexes the Enums pronoun arrays directly, so it must lie within their
        // bounds or building the text throws.
        int unique_speakerGenderTemp = gangList[enforcerTemp].gender;

        // Camera
        Vector3 tempCamPos = new Vector3(40.9f, 6.0f, -18.6f);
        // These camera vectors are handed to MissionDialogue at the end, as in the other builders.
        Vector3 tempCamRot = new Vector3(45, 225, 0);

        // This log compares the number of criminals in the level with the number of speakers
        // requested, which helps when speaker selection runs short.
        Debug.Log("MissionDialogueDatabase.GetIntimidationEncounter. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + speakerRoleIds.Count);

        // Setup Effects

        List<DialogueEffect> okeyDokeyEffectList = new List<DialogueEffect>();

        Debug.Log("" + 1);
        // Case enforcement
        DialogueEffect tempOnlyOutcomeChangeEffectA = new DialogueEffect(true, true, 1, (int)GameDataScript.RelationshipEnum.Hostile, enforcerTemp);
        // This list is built once and attached to both sucker-punch endings, so both routes carry
        // the same effect object.
        okeyDokeyEffectList.Add(tempOnlyOutcomeChangeEffectA);

        // Check for ally presence

        int diaNodeCounter = 0;
        // The -1 convention applies here too: -1 means Case is absent, and any other value indexes
        // currentLevelAllyList.
        int caseNodeId = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);

        List<DialogueNode> diaNodes = new List<DialogueNode>();

        // Intro
        string text = "<color=cyan>[The Mills is as blue collar as hard hats and the blunt eloquence of union reps. A solid neighbourhood at heart, but a heavy mafia presence has dragged the place kicking and screaming into the gutter. Packs of kids that have seen too much trouble to still be kids, prowl restlessly. Weary, hard faced men lean against door frames, puffing blue gray smoke into streets of run down upper floor housing with gaudily painted toenail stores.]</color>"; 
        List<DialogueLink> links = new List<DialogueLink>();
        links.Add(new DialogueLink(diaNodeCounter + 1)); 
        // The opening narration uses the fixed protagonist portrait path, with the name from
        // allAlliesContainerList[0].
        diaNodes.Add(new DialogueNode(diaNodeCounter, text, false, links, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0));
        diaNodeCounter += 1;

        // The pronoun is picked by the enforcer's gender index and spliced into the narration. The
        // enforcer's lines use 1 as the trailing value.
        text = "<color=cyan>[You take a corner. Walk into an enforcer heading up a column of mafiosi. " + Enums.personalPronounsUpper[unique_speakerGenderTemp] + " flicks out a sturdy telescopic baton, smiles. It's a friendly smile, the sort that precedes the adjustment of knee-caps and re-alignment of fingers.]</color>\n\nConvenient.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 1));
        diaNodeCounter += 1;

        // Case tag
        if (caseNodeId != -1)
        {

            // Case's jab is a single node. When Case is present it shifts every later id by 1; the
            // branch offsets below are unaffected.
            text = "Convenient if you want to have your teeth for dinner.\n\n<color=cyan>[Case and the enforcer leer at one another. They are both masters of the venerable art. It's too close to call a winner.]</color>";
            links = new List<DialogueLink>();
            links.Add(new DialogueLink(diaNodeCounter + 1));
            diaNodes.Add(new DialogueNode(diaNodeCounter, text, false, links, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[caseNodeId].characterName, gameDataScript.currentLevelAllyList[caseNodeId].characterName, 0));
            diaNodeCounter += 1;
        }

        text = "<color=cyan>[The enforcer takes a close, two handed grip on the baton. Tendons bunch in " + Enums.possessivePronounsLower[unique_speakerGenderTemp] + " bull neck. Metal squeals as the baton is bent to a horseshoe. The enforcer tosses it at your feet. Wants to play. Starts working up another award winning sneers.]</color>";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(diaNodeCounter + 1));
        // This enforcer node and the reaction node later pass the enforcer's index in the slot
        // where effect-bearing nodes pass -1.
        diaNodes.Add(new DialogueNode(diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 1, enforcerTemp));
        diaNodeCounter += 1;


        // In this choice, declining goes to counter + 1 and the Prowess option goes to counter +
        // 5, jumping over the four decline nodes. Without Case this node is id 3 and leads to 4 or
        // 8.
        text = ""; // Blank
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(diaNodeCounter + 1, "Don't accept the challenge"));
        // The requisite arguments are literals passed as given, including the 8 that the Medicine
        // check computes instead.
        links.Add(new DialogueLink(diaNodeCounter + 5, "[Prowess] Bend the baton back to its original shape", new DialogueAdvantageRequisite(0, 1, 8, 1)));
        DialogueNode dialogueNode = new DialogueNode(diaNodeCounter, text, true, links, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0);       
        diaNodes.Add(dialogueNode);
        diaNodeCounter += 1;

        // The decline path starts here and leads to its own engage-or-sucker-punch choice.
        text = "<color=cyan>[You wouldn't have made it this far without an understanding of your own limits. Aren't going to be able to match the bruiser's strength. Taking up the challenge and failing would just bolster mafiosi morale.]</color>";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(diaNodeCounter, text, false, links, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0));
        diaNodeCounter += 1;

        text = ""; // Blank
        // Plain engagement goes to counter + 1 and the Fleetness sucker punch goes to counter + 2.
        // Without Case this node is id 5 and leads to 6 or 7.
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(diaNodeCounter + 1, "Engage the mafiosi."));
        links.Add(new DialogueLink(diaNodeCounter + 2, "[Fleetness] Sucker punch the enforcer", new DialogueAdvantageRequisite(0, 4, 8, 1)));
        DialogueNode dialogueNode2 = new DialogueNode(diaNodeCounter, text, true, links, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0);
        diaNodes.Add(dialogueNode2);
        diaNodeCounter += 1;

        // Engage without taking the challenge

        text = "<color=cyan>[Looks like you're going to have to do this the hard way.]</color>"; 
        // This is the plain engagement ending: it has no links and no effects.
        links = new List<DialogueLink>();
        diaNodes.Add(new DialogueNode(diaNodeCounter, text, false, links, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0)); 
        diaNodeCounter += 1;

        // Sucker punch without taking the challenge

        text = "<color=cyan>[You measure your adversary and the distance. Too bulky to be fast. Relishing the prospect of your failure too much to be alert to danger. You bend for the baton. Fake a stumble. The enforcer begins to laugh. You use the forward momentum to slip into striking distance and cold cock the fucker. Sound like a bunch of dry spaghetti stalks snapping in half as your fist sinks into the enforcer's nose.]</color>";
        // The sucker-punch ending on the decline path has no links and carries the shared
        // hostility effect list.
        links = new List<DialogueLink>();
        diaNodes.Add(new DialogueNode(diaNodeCounter, text, false, links, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0, -1, okeyDokeyEffectList));
        diaNodeCounter += 1;

        // Prowess success
        text = "<color=cyan>[The enforcer turns to " + Enums.possessivePronounsLower[unique_speakerGenderTemp] + " troops. Leads the dismissive laughter as the baton is picked up, the challenge accepted. More than a dozen notches climbing its grip. With an equal application of force, the baton is returned to its original shape.]</color>";
        // This node is reached only through the Prowess link and is id 8 without Case. It runs
        // straight on to the baton reward node.
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(diaNodeCounter + 1));
        diaNodes.Add(new DialogueNode(diaNodeCounter, text, false, links, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0));
        diaNodeCounter += 1;

        text = "Thanks. Always wanted one of these.";
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(diaNodeCounter + 1));
        List<DialogueEffect> tempListDiaEffects = new List<DialogueEffect>();
        // Two effects ride on the protagonist's thank-you line: an AddItem effect for the baton
        // and a forced weapon switch. The weapon switch takes its type from
        // Enums.DialogueEffectsTypes, a different enum from the dialogueEffectType used for
        // AddItem.
        DialogueEffect successEffect = new DialogueEffect(false, false, (int)Enums.dialogueEffectType.AddItem, (int)Enums.SpecialPlayerWeapon.Baton, 1);
        DialogueEffect weaponSwitchEffect = new DialogueEffect(true, false, (int)Enums.DialogueEffectsTypes.Weapon_Equip_Forced_Switch, 1, -1);
        tempListDiaEffects.Add(successEffect);
        tempListDiaEffects.Add(weaponSwitchEffect);
        // This node keeps its counter + 1 link, so the enforcer's reaction still follows after the
        // effects are attached.
        diaNodes.Add(new DialogueNode(diaNodeCounter, text, false, links, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0, -1, tempListDiaEffects));
        diaNodeCounter += 1;

        // Enforcer's reaction to the lost challenge
        text = "<color=cyan>[The enforcer's face tightens. An over reliance on physical strength has left " + Enums.objectivePronounsLower[unique_speakerGenderTemp] + " psychologically under developed, unable to adapt to a new reality where " + Enums.personalPronounsLower[unique_speakerGenderTemp] + " is no longer the meanest dog on the block.]</color>";
        // The objective and personal pronouns both come from the same gender index.
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(diaNodeCounter + 1));
        // The enforcer's reaction passes the enforcer's index, as the earlier baton-bending node
        // does.
        diaNodes.Add(new DialogueNode(diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 1, enforcerTemp)); 
        diaNodeCounter += 1; 

        // Fleetness sucker punch
        text = ""; // Blank
        // This choice has the same two options and the same offsets as the decline path's second
        // choice. Without Case it is id 11 and leads to 12 or 13.
        links = new List<DialogueLink>();
        links.Add(new DialogueLink(diaNodeCounter + 1, "Engage the mafiosi."));
        links.Add(new DialogueLink(diaNodeCounter + 2, "[Fleetness] Sucker punch the enforcer", new DialogueAdvantageRequisite(0, 4, 8, 1)));
        DialogueNode dialogueNode2B = new DialogueNode(diaNodeCounter, text, true, links, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0);
        diaNodes.Add(dialogueNode2B);
        diaNodeCounter += 1;

        // This is the plain engagement ending for the prowess path: it has no links and no
        // effects.
        text = "Your feat of prowess has undermined the mafiosi morale. Time to finish the job.";
        links = new List<DialogueLink>();
        diaNodes.Add(new DialogueNode(diaNodeCounter, text, false, links, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0));
        diaNodeCounter += 1;

        // The Fleetness ending of the prowess path has no links, and its possessive pronoun again
        // comes from the enforcer's gender index.
        text = "Time to press the advantage. You measure your adversary and distance. The enforcer is big, stupid, and too slow for what's coming. You slip into striking distance and cold cock the fucker. Sound like a bunch of dry spaghetti stalks snapping in half as your fist sinks into " + Enums.possessivePronounsLower[unique_speakerGenderTemp] + " nose.";
        links = new List<DialogueLink>();
        diaNodes.Add(new DialogueNode(diaNodeCounter, text, false, links, "CharacterPortraits/ProtagonistPortrait", gameDataScript.allAlliesContainerList[0].characterName, 0, -1, okeyDokeyEffectList)); // Reusing the first sucker punch node's dialogue effect here, which works for this as well
        diaNodeCounter += 1;




        // Create a mission dialogue class and send it back
        MissionDialogue tempMissionDialogue = new MissionDialogue(diaNodes, tempCamPos, tempCamRot, true, true, false, true);

        // The tree is returned with the same flag pattern the other builders use.
        return (tempMissionDialogue);
    }



    /// <summary>
    /// Builds a single narration node shown before an ambush. gangNoIn indexes both the plural and
    /// the singular abbreviated gang-name arrays in Enums, so it must be valid for each of them.
    /// </summary>
    public MissionDialogue GetAmbushPreDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {

        Debug.Log("MissionDialogueDataBase.GetAmbushPreDialogue. Method called.");

        // List for dialogue nodes
        List<DialogueNode> diaNodes = new List<DialogueNode>();

        // Setup names and pics

        string unique_portraitLocation = "CharacterPortraits/ProtagonistPortrait";
        // The narration is attributed to the protagonist's name and portrait, like the other
        // narration nodes in this class.
        string unique_speakerName = gameDataScript.allAlliesContainerList[0].characterName; // Narration

        // Build Nodes

        int unique_diaNodeCounter = 0;
        // gangNoIn is used three times: once for the plural gang name and twice for the singular
        // one.
        string text = "<color=cyan>[Too predictable. Kept hitting the same districts, expecting the " + Enums.abrvGangNamePluralStrings[gangNoIn] + " to sit there and take it. Might as well have taken out an ad on Reiker City Radio. You're facing a " + Enums.abrvGangNameSingularStrings[gangNoIn] + " strong arm and their hand picked crew. Even without the inevitable reinforcements, you're severely out-numbered. If you get the upper hand, to make any progress on finding the " + Enums.abrvGangNameSingularStrings[gangNoIn] + " boss, you're going to need to interrogate the lieutenant, no mean feat. Time to decide whether to make a stand or take this up later, on your own terms.]</color>"; // First text in the dialogue thread
        List<DialogueLink> links = new List<DialogueLink>(); // List of links to the next text
        // The empty links list makes this one node both the start and the end of the conversation.
        diaNodes.Add(new DialogueNode(unique_diaNodeCounter, text, false, links, unique_portraitLocation, unique_speakerName, 0)); // Create a dialogue node
        unique_diaNodeCounter += 1; // Iterate counter

        // Create a mission dialogue class and send it back
        MissionDialogue tempMissionDialogue = new MissionDialogue(diaNodes, true, true, false, true);

        // This MissionDialogue overload takes no camera vectors, unlike the other two builders.
        // The four flags are the same.
        return (tempMissionDialogue);
    }

}
