/*
 * Builds the survivalist boss conversations, one before the fight and one after, as lists of
 * DialogueNode wrapped in a MissionDialogue. Each method reads the current level's criminals and
 * allies from gameDataScript and asks GetSpeakerPositions for speaker slots. It then reorders the
 * criminal list with MoveSpeakersToStartOfCriminalContainerList and appends nodes in story order.
 * A running counter, dId, gives each node its id and lets each link point at dId + 1, so lines
 * that need a given ally in the team can be left out without renumbering. The pre-mission version
 * also offers a player choice; with more than one ally, its extra branch adds a node carrying a
 * DialogueEffect aimed at a second criminal.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MissionDialogueDatabase : MonoBehaviour
{
    /// <summary>
    /// Returns the pre-fight conversation: narration, optional ally interjections, a player choice
    /// and the boss's speech, ending on a node with no links. The gang number passed to
    /// GetSpeakerPositions comes from the first criminal in currentLevelCriminalContainerList, so
    /// that list must hold at least one entry. cmtsIn is only forwarded to GetSpeakerPositions.
    /// </summary>
    public MissionDialogue GetSurvivalistBossPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {
        // Nodes are appended in the order their ids are handed out, starting at 0, so each node's
        // id equals its index in this list.
        List<DialogueNode> dialogue = new List<DialogueNode>();

        // variables for default character dialogue
        string portraitPathPlayer = "CharacterPortraits/ProtagonistPortrait";
        // The player's display name comes from the first entry of allAlliesContainerList, so that
        // list must not be empty when this runs.
        string playerName = gameDataScript.allAlliesContainerList[0].characterName;

        #region CRIMINAL PREMISSION DIALOGUE INITIALISATION

        // input
        List<CharacterContainer> criminalContainerListIn = gameDataScript.currentLevelCriminalContainerList;

        // positions of allies in the current level team, -1 if not present
        int allyTwoPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        // In this method only the Ray Case, Elena Furey and Arcadi positions decide whether an
        // optional line is added. When such a position is not -1, it is used as an index into
        // currentLevelAllyList to get that ally's name and portrait.
        int allyOnePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int allyFourPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int allyFivePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int allyThreePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int allyZeroPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        // output
        List<int> requiredNoOfSpeakers = new List<int>();   // How many characters are needed to speak. Can be fewer if no Gang NPCs are used
        List<int> requiredGenderOfSpeakers = new List<int>();   // What are their genders?

        // The two lists are read in parallel, one entry per requested speaker slot: the first slot
        // holds 5 and 0, the second 1 and -1. Both slots matter here, because speakerIndexes[0]
        // and speakerIndexes[1] are read below.
        requiredNoOfSpeakers.Add(5);
        requiredNoOfSpeakers.Add(1);
        requiredGenderOfSpeakers.Add(0);
        requiredGenderOfSpeakers.Add(-1);

        // Find requested speakers in the data provided
        List<int> speakerIndexes = GetSpeakerPositions(criminalContainerListIn[0].gangNo, criminalContainerListIn, requiredNoOfSpeakers, requiredGenderOfSpeakers, cmtsIn, false);

        // Move Speaker to front of criminalContainerList
        speakerIndexes = MoveSpeakersToStartOfCriminalContainerList(speakerIndexes, criminalContainerListIn);

        // ID of the speaker in the criminal container list, not any other list. Used for portrait lookup database.
        int idXSpeaker = speakerIndexes[0];
        int survivalistIDXSpeaker = criminalContainerListIn[speakerIndexes[idXSpeaker]].criminalID;

        // The first speaker's gender is used as an index into the pronoun arrays, so it must fall
        // within their bounds.
        int genderSpeakerX = criminalContainerListIn[speakerIndexes[0]].gender;
        // The name on the boss lines comes from the chosen criminal's container. The portrait is a
        // fixed path, so whichever criminal fills slot one is shown with the boss portrait.
        string characterNameSpeakerOne = criminalContainerListIn[idXSpeaker].characterName;

        // Portrait paths for criminal speakers
        string portraitPathSpeakerOne = "CharacterPortraits/SurvivalistPortraits/SurvivalistBoss";

        // Personal and possessive pronouns for criminal speakers
        string pS1PersonalPronoun = Enums.personalPronounsUpper[genderSpeakerX];
        string pS1PossessivePronoun = Enums.possessivePronounsLower[genderSpeakerX];

        // Secondary numbered speaker, targeted by the bypass effect
        int idXSecondarySpeaker = speakerIndexes[1];
        // This criminalID is handed to the DialogueEffect in the bypass branch. speakerIndexes[1]
        // is read here even when that branch is not built, so GetSpeakerPositions must return a
        // second entry whatever the team size.
        int survivalistIdXSecondarySpeaker = criminalContainerListIn[speakerIndexes[idXSecondarySpeaker]].criminalID;

        // Give me a way to reference textboxes and work out where they go in the Hierarchy.
        Vector3 dialogueCameraPosition = new Vector3(0.8f, 9f, -4.5f);
        // The camera position and rotation for the scene are passed with the nodes to the
        // MissionDialogue constructor at the end of the method.
        Vector3 dialogueCameraRotation = new Vector3(45f, 90f, 0f);

        // Logs how many criminals the current level holds and how many speaker slots were
        // requested: two here, one in the post-mission method.
        Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requiredNoOfSpeakers.Count);

        #endregion

        #region DIALOGUE DECLARATION & ASSIGNMENT

        // Each node is created with the current dId, and dId is incremented right after that node
        // is added and at no other point. dId + 1 therefore always names the next node that will
        // actually be added.
        int dId = 0;

        // The alarm goes off in the bunker
        string alarmNarration = "<color=cyan>[Emergency lights flash. Oscillating siren wails vibrate stale bunker air. Shouted commands, and jack boots slapping concrete like the promise of violence.]</color>";
        List<DialogueLink> alarmNarrationLinks = new List<DialogueLink>();
        // With Ray Case in the team, this link reaches his line at id 1. Without him nothing takes
        // id 1 yet, so the scramble narration takes it and the link still lands there.
        alarmNarrationLinks.Add(new DialogueLink(dId + 1));
        // Narration nodes use the player's portrait and name and the same trailing 0, -1, -1
        // arguments as the player's spoken lines.
        DialogueNode alarmNarrationNode = new DialogueNode(dId, alarmNarration, false, alarmNarrationLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(alarmNarrationNode);
        dId++;

        // Added only when Ray Case is in the current team.
        if (allyTwoPosition != -1)
        {
            string rumbledText = "Think they've rumbled us?";
            List<DialogueLink> rumbledLinks = new List<DialogueLink>();
            rumbledLinks.Add(new DialogueLink(dId + 1));
            // The portrait path is formed by appending the ally's characterName to
            // "CharacterPortraits/", so it relies on a portrait stored under exactly that name.
            dialogue.Add(new DialogueNode(dId, rumbledText, false, rumbledLinks, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[allyTwoPosition].characterName, gameDataScript.currentLevelAllyList[allyTwoPosition].characterName, 0, -1, -1));
            dId++;
        }

        string scrambleNarration = "<color=cyan>[Survivalists scramble into cover, bracing against corners, fortifying strong points. The synchronised, sudden descent from clamour to stillness feels like the end of the world. A squeal of feedback orientates you to a nearby intercom with a blinking red light.]</color>";
        List<DialogueLink> scrambleNarrationLinks = new List<DialogueLink>();
        scrambleNarrationLinks.Add(new DialogueLink(dId + 1));
        DialogueNode scrambleNarrationNode = new DialogueNode(dId, scrambleNarration, false, scrambleNarrationLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(scrambleNarrationNode);
        dId++;

        string knewYouWouldComeText = "Knew you'd come.";
        List<DialogueLink> knewYouWouldComeLinks = new List<DialogueLink>();
        knewYouWouldComeLinks.Add(new DialogueLink(dId + 1));
        // Boss lines pass 1, 0, -1 where the player's lines pass 0, -1, -1, together with the
        // fixed boss portrait and the name from the first speaker slot.
        dialogue.Add(new DialogueNode(dId, knewYouWouldComeText, false, knewYouWouldComeLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        // Player choice, the bypass is only offered with more than one ally
        string approachChoiceText = string.Empty;
        // The choice node has empty text and true as its third argument. Its links carry the
        // button labels shown to the player.
        List<DialogueLink> approachChoiceLinks = new List<DialogueLink>();
        if (gameDataScript.currentLevelAllyList.Count > 1)
        {
            // Talk skips to dId + 2 because the bypass narration takes dId + 1. Worked example
            // with Ray Case present: the choice is id 4, the bypass narration id 5 and the
            // "heading this way" line id 6. Talk jumps to 6 and Bypass goes to 5.
            approachChoiceLinks.Add(new DialogueLink(dId + 2, "Talk to Elias Rooke"));
            // The bypass option carries a DialogueAdvantageRequisite whose third argument comes
            // from GetDialogueSkillCheckValue(3, 2); the other values are passed as they stand.
            approachChoiceLinks.Add(new DialogueLink(dId + 1, "[Bypass] Keep Rooke talking & send an ally to incapacitate enemies", new DialogueAdvantageRequisite(1, 3, GetDialogueSkillCheckValue(3, 2), 2)));
        }
        else
        {
            // With a single ally no bypass node is built, so dId + 1 is already the "heading this
            // way" line.
            approachChoiceLinks.Add(new DialogueLink(dId + 1, "Talk to Elias Rooke"));
        }
        DialogueNode approachChoiceNode = new DialogueNode(dId, approachChoiceText, true, approachChoiceLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(approachChoiceNode);
        dId++;

        // This condition must match the one on the choice above. If they differed, Talk's dId + 2
        // would skip a real line, or the single link would land on the bypass narration.
        if (gameDataScript.currentLevelAllyList.Count > 1)
        {
            List<DialogueEffect> bypassEffects = new List<DialogueEffect>();
            // The effect pairs code 18 with the secondary speaker's criminalID found earlier.
            DialogueEffect bypassEffect = new DialogueEffect(18, survivalistIdXSecondarySpeaker);
            bypassEffects.Add(bypassEffect);
            // The narration names the ally at index 1 of currentLevelAllyList. That index exists
            // because this branch runs only when the list holds more than one ally.
            string bypassNarration = "<color=cyan>[" + gameDataScript.currentLevelAllyList[1].characterName + " takes off, stalking the corridors in search of unwary survivalists.]</color>";
            List<DialogueLink> bypassNarrationLinks = new List<DialogueLink>();
            bypassNarrationLinks.Add(new DialogueLink(dId + 1));
            // This DialogueNode overload takes the effect list before its last argument. It is the
            // only node in either conversation that carries effects.
            DialogueNode bypassNarrationNode = new DialogueNode(dId, bypassNarration, false, bypassNarrationLinks, portraitPathPlayer, playerName, 0, -1, bypassEffects, -1);
            dialogue.Add(bypassNarrationNode);
            dId++;
        }

        // Reached from either path out of the choice: directly from Talk, or through the bypass
        // narration's dId + 1 link.
        string headingThisWayText = "It's been heading this way, General.";
        List<DialogueLink> headingThisWayLinks = new List<DialogueLink>();
        headingThisWayLinks.Add(new DialogueLink(dId + 1));
        DialogueNode headingThisWayNode = new DialogueNode(dId, headingThisWayText, false, headingThisWayLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(headingThisWayNode);
        dId++;

        string colonelText = "That's Colonel. And, yes...  there was never any other way.";
        List<DialogueLink> colonelLinks = new List<DialogueLink>();
        colonelLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, colonelText, false, colonelLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        string couldStopText = "You could stop.";
        List<DialogueLink> couldStopLinks = new List<DialogueLink>();
        couldStopLinks.Add(new DialogueLink(dId + 1));
        DialogueNode couldStopNode = new DialogueNode(dId, couldStopText, false, couldStopLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(couldStopNode);
        dId++;

        // Narration and speech share one node. The cyan-tagged description and the spoken line are
        // separated by a blank line (\n\n), and the color tags are Unity rich text markup.
        string tooMuchAtStakeText = "<color=cyan>[The voice is ethereal and detached, with the patient intensity only accessible to the insane. Given his military background, it's very probable that this man is suffering from profound, unresolved PTSD. You know a thing or two about that.]</color>\n\nThere's too much at stake.";
        List<DialogueLink> tooMuchAtStakeLinks = new List<DialogueLink>();
        tooMuchAtStakeLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, tooMuchAtStakeText, false, tooMuchAtStakeLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        string watchedLifeEndText = "<color=cyan>[The realisation you're talking to the most dangerous man in Reiker City hits you like raw current.]</color>\n\nI have watched life end all around me. Suddenly. Brutally. Too many times I have looked into empty eyes which moments before held life.";
        List<DialogueLink> watchedLifeEndLinks = new List<DialogueLink>();
        watchedLifeEndLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, watchedLifeEndText, false, watchedLifeEndLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        string victimsText = "These were not victims of the opposing force, but rather of civilization, of its institutions and morals. The soldier's hands tied behind his back by people sitting behind desks, deciding the best way to make organised mass murder seem palatable.";
        List<DialogueLink> victimsLinks = new List<DialogueLink>();
        victimsLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, victimsText, false, victimsLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        // Added only when Elena Furey is in the team. Her line falls between the boss's "victims"
        // and "politicos" lines.
        if (allyZeroPosition != -1)
        {
            string hitThemText = "Don't forget where you are, and to whom you are speaking. We should hit them and be done with it.";
            List<DialogueLink> hitThemLinks = new List<DialogueLink>();
            hitThemLinks.Add(new DialogueLink(dId + 1));
            dialogue.Add(new DialogueNode(dId, hitThemText, false, hitThemLinks, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[allyZeroPosition].characterName, gameDataScript.currentLevelAllyList[allyZeroPosition].characterName, 0, -1, -1));
            dId++;
        }

        string politicosText = "Politicos prodded by power brokers into waging limited wars for material gain, sometimes opposed, sometimes encouraged by a pernicious media who care only about circulation. A populace too lazy, stupid, self obsessed or busy keeping the wolf from the door to do anything but play along.";
        List<DialogueLink> politicosLinks = new List<DialogueLink>();
        politicosLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, politicosText, false, politicosLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        string starlightText = "It's as clear as starlight through a polished lens. It's over. Civilization has evolved to an untenable form, grown cancerous, tainted, sick. Emergency surgery is necessary, or everything will be lost.";
        List<DialogueLink> starlightLinks = new List<DialogueLink>();
        starlightLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, starlightText, false, starlightLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        string olderThanGreeceText = "The idea that things are getting worse is older than Greece. We're still here.";
        List<DialogueLink> olderThanGreeceLinks = new List<DialogueLink>();
        olderThanGreeceLinks.Add(new DialogueLink(dId + 1));
        DialogueNode olderThanGreeceNode = new DialogueNode(dId, olderThanGreeceText, false, olderThanGreeceLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(olderThanGreeceNode);
        dId++;

        string thisIsTrueText = "This is true... Sam.";
        List<DialogueLink> thisIsTrueLinks = new List<DialogueLink>();
        thisIsTrueLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, thisIsTrueText, false, thisIsTrueLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        // Added only when Arcadi is in the team. It sits between the boss's "This is true" line
        // and the player's "torn down" question.
        if (allyThreePosition != -1)
        {
            // The closing color tag comes after the blank line, so both newlines sit inside the
            // colored span.
            string doneHomeworkText = "<color=cyan>[Arcadi's voice is low and urgent]\n\n</color>The colonel has done his homework, and you are the area of study. Do not let him rattle you.";
            List<DialogueLink> doneHomeworkLinks = new List<DialogueLink>();
            doneHomeworkLinks.Add(new DialogueLink(dId + 1));
            dialogue.Add(new DialogueNode(dId, doneHomeworkText, false, doneHomeworkLinks, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[allyThreePosition].characterName, gameDataScript.currentLevelAllyList[allyThreePosition].characterName, 0, -1, -1));
            dId++;
        }

        string tornDownText = "<color=cyan>[Blood coming to surface. Suddenly very hot under the mask.]</color>\n\nWhat happens after you have torn everything down?";
        List<DialogueLink> tornDownLinks = new List<DialogueLink>();
        tornDownLinks.Add(new DialogueLink(dId + 1));
        DialogueNode tornDownNode = new DialogueNode(dId, tornDownText, false, tornDownLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(tornDownNode);
        dId++;

        string notMyConcernText = "That's not my concern.";
        List<DialogueLink> notMyConcernLinks = new List<DialogueLink>();
        notMyConcernLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, notMyConcernText, false, notMyConcernLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        string noManifestoText = "So no manifesto beyond shooting until everything stops working?";
        List<DialogueLink> noManifestoLinks = new List<DialogueLink>();
        noManifestoLinks.Add(new DialogueLink(dId + 1));
        DialogueNode noManifestoNode = new DialogueNode(dId, noManifestoText, false, noManifestoLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(noManifestoNode);
        dId++;

        string rankOfColonelText = "The rank of Colonel was not taken on a whim. I don't know what is to come after. Not my place to decide. Not knowing is something we share, Sam, for you are here, and you believe you understand why, but perhaps you don't.";
        List<DialogueLink> rankOfColonelLinks = new List<DialogueLink>();
        rankOfColonelLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, rankOfColonelText, false, rankOfColonelLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        string horseToWaterText = "And you're helpfully going to lead the horse to water?";
        List<DialogueLink> horseToWaterLinks = new List<DialogueLink>();
        horseToWaterLinks.Add(new DialogueLink(dId + 1));
        DialogueNode horseToWaterNode = new DialogueNode(dId, horseToWaterText, false, horseToWaterLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(horseToWaterNode);
        dId++;

        // Last node, no links so the dialogue ends here
        string prepareYourselfText = "<color=cyan>[The colonel's chuckle is good natured, almost warm. Like a teacher indulging a retort from a favoured student.]</color>\n\nHold on to your sense of humour, Sam. It does help, up to a point. If you don't understand why you are here, me telling you wouldn't help. Prepare yourself.";
        List<DialogueLink> prepareYourselfLinks = new List<DialogueLink>();
        // An empty link list ends the conversation. dId is still incremented afterwards, so it
        // finishes equal to the number of nodes.
        dialogue.Add(new DialogueNode(dId, prepareYourselfText, false, prepareYourselfLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        #endregion

        // The camera position and rotation are passed in alongside four booleans and two -1
        // values.
        MissionDialogue mdToReturn = new MissionDialogue(dialogue, dialogueCameraPosition, dialogueCameraRotation, true, true, false, true, -1, -1);
        return mdToReturn;
    }

    /// <summary>
    /// Returns the after-fight conversation, built like the pre-mission one but with one speaker
    /// slot, no player choice and no effects. Its single optional line depends on Emilia De Soto.
    /// As before, the gang number comes from the first criminal in the current level list, so that
    /// list must not be empty.
    /// </summary>
    public MissionDialogue GetSurvivalistBossPostMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {
        #region DIALOGUE CREATION & PREMISSION DIALOGUE INITIALISATION

        // Nodes are appended in id order from 0, so each node's id matches its index here.
        List<DialogueNode> dialogue = new List<DialogueNode>();

        // variables for default character dialogue
        string portraitPathPlayer = "CharacterPortraits/ProtagonistPortrait";
        // The player's name again comes from the first entry of allAlliesContainerList.
        string playerName = gameDataScript.allAlliesContainerList[0].characterName;

        // input
        List<CharacterContainer> criminalContainerListIn = gameDataScript.currentLevelCriminalContainerList;

        // positions of allies in the current level team, -1 if not present
        int allyTwoPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        // In this method only the Emilia De Soto position decides an optional line; she speaks
        // straight after the opening narration.
        int allyOnePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int allyFourPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int allyFivePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int allyThreePosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int allyZeroPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        // output
        List<int> requiredNoOfSpeakers = new List<int>();   // How many characters are needed to speak. Can be fewer if no Gang NPCs are used
        List<int> requiredGenderOfSpeakers = new List<int>();   // What are their genders?

        // Criminal speaker
        requiredNoOfSpeakers.Add(5);
        // Only one slot is requested, holding 5 and 0, so speakerIndexes needs just one entry.
        // Unlike the pre-mission method, there is no secondary speaker lookup.
        requiredGenderOfSpeakers.Add(0);

        // Find requested speakers in the data provided
        List<int> speakerIndexes = GetSpeakerPositions(criminalContainerListIn[0].gangNo, criminalContainerListIn, requiredNoOfSpeakers, requiredGenderOfSpeakers, cmtsIn, false);

        // Move Speaker to front of criminalContainerList
        speakerIndexes = MoveSpeakersToStartOfCriminalContainerList(speakerIndexes, criminalContainerListIn);

        // ID of the speaker in the criminal container list, not any other list. Used for portrait lookup database.
        int idXSpeaker = speakerIndexes[0];
        int survivalistIDXSpeaker = criminalContainerListIn[speakerIndexes[idXSpeaker]].criminalID;

        // The gender is used as an index into the pronoun arrays, so it must be within their
        // bounds.
        int genderSpeakerX = criminalContainerListIn[speakerIndexes[0]].gender;
        // The name on the boss lines comes from the chosen criminal; the portrait is the fixed
        // boss path below.
        string characterNameSpeakerOne = criminalContainerListIn[idXSpeaker].characterName;

        // Portrait paths for criminal speakers
        string portraitPathSpeakerOne = "CharacterPortraits/SurvivalistPortraits/SurvivalistBoss";

        // Personal and possessive pronouns for criminal speakers
        string pS1PersonalPronoun = Enums.personalPronounsUpper[genderSpeakerX];
        string pS1PossessivePronoun = Enums.possessivePronounsLower[genderSpeakerX];

        // Give me a way to reference textboxes and work out where they go in the Hierarchy.
        Vector3 dialogueCameraPosition = new Vector3(0.8f, 9f, -4.5f);
        // Built as in the pre-mission method, but the MissionDialogue overload used at the end
        // takes no camera values, so this pair is not passed on.
        Vector3 dialogueCameraRotation = new Vector3(45f, 90f, 0f);

        // Logs the criminal count and the single requested speaker slot.
        Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requiredNoOfSpeakers.Count);

        #endregion

        #region DIALOGUE DECLARATION & ASSIGNMENT

        // Same id rule as before: each node takes the current dId, and dId is incremented only
        // after a node is added, so dId + 1 is always the next node added.
        int dId = 0;

        string sprawledNarration = "<color=cyan>[Elias Rooke, the survivalist's high priest of destruction, is sprawled on the bunker floor, blood glistening on the tiles around him. The hand stretching for the just out of reach machine gun drops to the floor when he notices your approach.]</color>";
        List<DialogueLink> sprawledNarrationLinks = new List<DialogueLink>();
        // With Emilia De Soto present, this link reaches her line at id 1. Otherwise the boss's
        // "knew you'd win" line takes id 1 and the link lands on it.
        sprawledNarrationLinks.Add(new DialogueLink(dId + 1));
        // Unlike the pre-mission narration, this narration node uses the boss's portrait and name
        // and the 1, 0, -1 arguments.
        dialogue.Add(new DialogueNode(dId, sprawledNarration, false, sprawledNarrationLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        // Added only when Emilia De Soto is in the current team.
        if (allyOnePosition != -1)
        {
            string notGotLongText = "He hasn't got long and I don't think I wanna do anything about that.";
            List<DialogueLink> notGotLongLinks = new List<DialogueLink>();
            notGotLongLinks.Add(new DialogueLink(dId + 1));
            // The portrait path is formed by appending the ally's characterName to
            // "CharacterPortraits/".
            dialogue.Add(new DialogueNode(dId, notGotLongText, false, notGotLongLinks, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[allyOnePosition].characterName, gameDataScript.currentLevelAllyList[allyOnePosition].characterName, 0, -1, -1));
            dId++;
        }

        // The cyan rich-text narration and the boss's words share one node, separated by a blank
        // line.
        string knewYouWouldWinText = "<color=cyan>[He coughs violently. Blood trickles down his chin and drips on his chest plate and fatigues.]</color>\n\nI knew it. Knew you'd win.";
        List<DialogueLink> knewYouWouldWinLinks = new List<DialogueLink>();
        knewYouWouldWinLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, knewYouWouldWinText, false, knewYouWouldWinLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        string whyBotherText = "Then why bother fighting? Why throw away more lives?";
        List<DialogueLink> whyBotherLinks = new List<DialogueLink>();
        whyBotherLinks.Add(new DialogueLink(dId + 1));
        DialogueNode whyBotherNode = new DialogueNode(dId, whyBotherText, false, whyBotherLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(whyBotherNode);
        dId++;

        string endJustifiesText = "The end justifies the means.";
        List<DialogueLink> endJustifiesLinks = new List<DialogueLink>();
        endJustifiesLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, endJustifiesText, false, endJustifiesLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        string whatEndText = "What end?";
        List<DialogueLink> whatEndLinks = new List<DialogueLink>();
        whatEndLinks.Add(new DialogueLink(dId + 1));
        DialogueNode whatEndNode = new DialogueNode(dId, whatEndText, false, whatEndLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(whatEndNode);
        dId++;

        string builtOrganisationText = "I've built the organisation. Brought you here to prove your strength. No survivalist will ignore the command of the man who bested Elias Rooke. ";
        List<DialogueLink> builtOrganisationLinks = new List<DialogueLink>();
        builtOrganisationLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, builtOrganisationText, false, builtOrganisationLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        string insaneText = "You're insane.";
        List<DialogueLink> insaneLinks = new List<DialogueLink>();
        insaneLinks.Add(new DialogueLink(dId + 1));
        DialogueNode insaneNode = new DialogueNode(dId, insaneText, false, insaneLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(insaneNode);
        dId++;

        string seeTheTruthText = "No, 'Sam'. You just can't see the truth yet. Take the organisation underground. Rebuild its strength then spread. You will find willing recruits among the marginalised in every city. ";
        List<DialogueLink> seeTheTruthLinks = new List<DialogueLink>();
        seeTheTruthLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, seeTheTruthText, false, seeTheTruthLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        string tearDownText = "Tear down the corrupt edifice they call 'civilization'. Build something worthwhile in its place.";
        List<DialogueLink> tearDownLinks = new List<DialogueLink>();
        tearDownLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, tearDownText, false, tearDownLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        // The player's offer to help sits after the narration in the same node, separated by a
        // blank line.
        string yourWoundsText = "<color=cyan>[During Rooke's speech, you catch occasional glimpses of a good man buried beneath the rubble of violent trauma and twisted ideology.]</color>\n\nYour wounds. Let me look at them.";
        List<DialogueLink> yourWoundsLinks = new List<DialogueLink>();
        yourWoundsLinks.Add(new DialogueLink(dId + 1));
        DialogueNode yourWoundsNode = new DialogueNode(dId, yourWoundsText, false, yourWoundsLinks, portraitPathPlayer, playerName, 0, -1, -1);
        dialogue.Add(yourWoundsNode);
        dId++;

        string corruptPuppetsText = "So the corrupt puppets I hate can tend to me, give me a 'fair' trial, and shoot me afterwards. No, Sam.";
        List<DialogueLink> corruptPuppetsLinks = new List<DialogueLink>();
        corruptPuppetsLinks.Add(new DialogueLink(dId + 1));
        dialogue.Add(new DialogueNode(dId, corruptPuppetsText, false, corruptPuppetsLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        // Last node, no links so the dialogue ends here
        string capsuleNarration = "<color=cyan>[Rooke wipes the blood from his chin, and in the same movement, drops a capsule into his mouth and bites down. Seconds later he begins convulsing. Seconds later, he falls still.]</color>";
        List<DialogueLink> capsuleNarrationLinks = new List<DialogueLink>();
        // The closing narration is attributed to the boss node, with his portrait and the 1, 0, -1
        // arguments.
        dialogue.Add(new DialogueNode(dId, capsuleNarration, false, capsuleNarrationLinks, portraitPathSpeakerOne, characterNameSpeakerOne, 1, 0, -1));
        dId++;

        #endregion

        // This overload takes the node list, four booleans and two -1 values, but no camera
        // position or rotation.
        MissionDialogue mdToReturn = new MissionDialogue(dialogue, true, false, true, true, -1, -1);
        return mdToReturn;
    }
}
