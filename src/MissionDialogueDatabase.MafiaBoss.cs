/*
 * Builds the pre-mission conversation for the mafia boss mission and returns it, wrapped in a
 * MissionDialogue together with a position and rotation for criminals. The method checks which
 * allies are in the current team and which criminal entry speaks for the boss. It then appends
 * dialogue nodes one after another, numbering each with a running counter, and each link names its
 * target as an offset from that counter. Ally lines are added only when that ally is present, so
 * any branch offset that jumps over such lines has to match how many were added. A node with no
 * links ends its path, and some nodes carry DialogueEffect lists that are applied through the
 * dialogue system.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MissionDialogueDatabase : MonoBehaviour
{
    /// <summary>
    /// Returns a branching tree of player choices. With no optional allies present, the numbering
    /// runs like this: node 0 chooses between assault and bypass, node 3 chooses between "Do
    /// Nothing" (which ends at node 5) and stopping Vincenze (node 6), node 10 chooses between
    /// antagonising him and talking, and the final choice node picks take down, arrest or let walk.
    /// When optional allies are present, every node after their lines is numbered higher by that
    /// many.
    /// </summary>
    public MissionDialogue GetMafiaBossPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {
        // Each node is added with the counter's current value and then the counter is incremented,
        // so a node's position in this list always equals its node number.
        List<DialogueNode> preMissionDialogue = new List<DialogueNode>();

        // The protagonist's portrait and name are used for player lines and for every choice node.
        string speakerPortraitPathTemp = "CharacterPortraits/ProtagonistPortrait";
        // The name comes from the first entry of allAlliesContainerList, so that list must not be
        // empty.
        string speakerNameTemp = gameDataScript.allAlliesContainerList[0].characterName;

        // The level's criminal entries, which are searched for the boss speaker and read for the
        // speaker's ID, gender and name.
        List<CharacterContainer> criminalContainerList = gameDataScript.currentLevelCriminalContainerList;

        //get team members. get speakers.
        int idTwo = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        int idOne = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int idFour = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int idFive = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int idThree = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int idZero = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        // One required speaker with a matching substitute, passed together to GetSpeakerPositions.
        List<int> speakersRequired = new List<int>(new int[] { 5 });
        List<int> speakersRequiredSubstitutes = new List<int>(new int[] { 0 });

        // Reads criminalContainerList[0], so an empty criminal list throws
        // ArgumentOutOfRangeException before any dialogue is built.
        List<int> speakerEntries = GetSpeakerPositions(criminalContainerList[0].gangNo, criminalContainerList, speakersRequired, speakersRequiredSubstitutes, cmtsIn, false);
        // The positions returned by the move call replace the earlier ones, and every speaker read
        // below uses these returned positions.
        speakerEntries = MoveSpeakersToStartOfCriminalContainerList(speakerEntries, criminalContainerList);

        // The first returned entry is the position of the boss speaker in criminalContainerList.
        int speakerOnePos = speakerEntries[0];
        // The ID read here is passed to the effects with codes 22, 32 and 18 further down.
        int speakerOneID = criminalContainerList[speakerEntries[speakerOnePos]].criminalID;
        int speakerOneGender = criminalContainerList[speakerOnePos].gender;
        // Boss lines pair this criminal's name with the fixed MafiaBoss portrait path.
        string speakerNameModified = criminalContainerList[speakerOnePos].characterName;
        string speakerPortraitPath = "CharacterPortraits/MafiaPortraits/MafiaBoss";
        // The gender value indexes the pronoun arrays in Enums, so it must lie within their
        // bounds.
        string speakerNamePossessivePronounUpper = Enums.personalPronounsUpper[speakerOneGender];
        string speakerNamePossessivePronounLower = Enums.possessivePronounsLower[speakerOneGender];

        //coordinates to move criminals to
        Vector3 criminalCoordinates = new Vector3(61.24f, 9.0f, -30.04f);
        Vector3 criminalRotation = new Vector3(45f, 270f, 0f);

        // Logs how many enemies the level has next to how many speakers were required.
        Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + speakersRequired.Count);

        //THIS IS WHERE THE BATTLE DIALOGUE STARTS
        int preMissionDialogueNodeNo = 0;
        string dialogueTemp = string.Empty;
        // Choice nodes in this method are built with empty text and the true flag, and their
        // content is their list of options.
        List<DialogueLink> dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(-1, "Assault the main entrance"),
            new DialogueLink(preMissionDialogueNodeNo + 1, "[Bypass] Look for a better way in", new DialogueAdvantageRequisite(1, 3, GetDialogueSkillCheckValue(3, 1), 1))
        };

        // The short constructor overload: number, text, choice flag, links, portrait and speaker
        // name.
        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, true, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        List<DialogueEffect> effectsTempTwo = new List<DialogueEffect>();
        // Code 21 with -1 is attached to node 1, the first narration after a successful bypass.
        DialogueEffect effectTempTwo = new DialogueEffect(21, -1);
        effectsTempTwo.Add(effectTempTwo);

        dialogueTemp = "<color=cyan>[You take the wall running. Up, over, into the heart of mafia operations like a potassium chloride syringe. Feet hitting dirt. The anticipated, explosive chatter of tommy guns unrealised.]</color>";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        // Nodes that carry effects use the longer overload, passing 0 and -1 and then the effect
        // list.
        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp, 0, -1, effectsTempTwo));
        preMissionDialogueNodeNo++;

        dialogueTemp = "<color=cyan>[You make the mafia boss, Lorio Vincenze. He's doing just about the last thing you'd expect. The barrel of a pistol is resting against his forehead.]</color>";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1),
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        dialogueTemp = "";

        // Node 3. "Do Nothing" leads to node 4. The Reputation option leads to node 6, which skips
        // the shooting narration at 4 and the closing node at 5.
        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1, "Do Nothing"),
            new DialogueLink(preMissionDialogueNodeNo + 3, "[Reputation] Stop Vincenze", new DialogueAdvantageRequisite(3, -1, 15, 1)),
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, true, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        dialogueTemp = "<color=cyan>[An eternal second stretches on and out and around the tableau of Vincenze and you and the gun. Time backfires, lurches on. Vincenze falls to the ground.]</color>";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        // Code 22 carries the boss speaker's ID and is attached to node 5, the end of the "Do
        // Nothing" path.
        List<DialogueEffect> effectsTemp = new List<DialogueEffect>();
        DialogueEffect effectTemp = new DialogueEffect(22, speakerOneID);
        effectsTemp.Add(effectTemp);

        dialogueTemp = "<color=cyan>[It's not your finest moment. Regardless of who Vincenze was, it is not a thing that lends itself to a good night's sleep. With the upper management out of play, maybe the city will have a chance to claw its way from the gutter. Maybe. Maybe you'll even get to enjoy it, if you can stay alive for the next twenty minutes.]</color>";

        // An empty link list, so the "Do Nothing" path ends on node 5.
        dialogueLinksTemp = new List<DialogueLink>();

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp, 0, -1, effectsTemp));
        preMissionDialogueNodeNo++;

        // Node 6, reached only through the Reputation option.
        dialogueTemp = "Don't!";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        dialogueTemp = "<color=cyan>[Vincenze turns. A flash of the deepest humiliation makes his rugged face look very old. Somehow he manages to laugh.]</color>\n\nAuspicious timing, assassin, but my, what questionable methods. Let me guess, you'd like to lend proceedings a personal touch?";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        // Boss lines pass 1 and 0 where player effect nodes pass 0 and -1, along with the boss
        // portrait and name.
        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        dialogueTemp = "I'll settle for hauling you over the wall in cuffs.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        if (idTwo != -1)
        {
            dialogueTemp = "I don't think he's going to buy, Sam.";

            dialogueLinksTemp = new List<DialogueLink>()
            {
                new DialogueLink(preMissionDialogueNodeNo + 1)
            };

            // The portrait path is "CharacterPortraits/" followed by the ally's character name,
            // and the same name is shown as the speaker.
            preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[idTwo].characterName, gameDataScript.currentLevelAllyList[idTwo].characterName));
            preMissionDialogueNodeNo++;

            dialogueTemp = "<color=cyan>[Case delivers the next line sotto voce.]</color>\n\nAnd I don't see any cranes nearby.";

            dialogueLinksTemp = new List<DialogueLink>()
            {
                new DialogueLink(preMissionDialogueNodeNo + 1)
            };

            preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[idTwo].characterName, gameDataScript.currentLevelAllyList[idTwo].characterName));
            preMissionDialogueNodeNo++;

            dialogueTemp = "Fitting that you should be here, Case. The perennial thorn in my side at last completes its journey to the heart.";

            dialogueLinksTemp = new List<DialogueLink>()
            {
                new DialogueLink(preMissionDialogueNodeNo + 1)
            };

            preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
            preMissionDialogueNodeNo++;

            dialogueTemp = "That's probably just cholesterol.";

            dialogueLinksTemp = new List<DialogueLink>()
            {
                new DialogueLink(preMissionDialogueNodeNo + 1)
            };

            preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[idTwo].characterName, gameDataScript.currentLevelAllyList[idTwo].characterName));
            preMissionDialogueNodeNo++;
        }

        dialogueTemp = "I'm tired. Tired of struggling to stay on top, tired of straining my eyes to the horizon to see where the next threat's coming from. Tired of you. Tired of this life of violence, this thing I never wanted. But not so tired that I won't take you with me.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        // The line that leads into the second choice. If that choice is node n, this line is n-1.
        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        dialogueTemp = "";

        // From choice node n, "Antagonise him" goes to n+1. The Presence option goes to n+3, which
        // skips the antagonise line at n+1 and the pistol shot at n+2.
        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1, "Antagonise him"),
            new DialogueLink(preMissionDialogueNodeNo + 3, "[Presence] Draw him into conversation", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 2), 1)),
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, true, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        dialogueTemp = "Go ahead. Try what your entire organisation has failed. The odds don't look good from here. And don't expect me to accept your bullshit about not wanting to sit at the big table.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        dialogueTemp = "<color=cyan>[The defeat and weariness evaporate. You get a glimpse of a different man from a different time, hard, Machiavellian, young. He fires the pistol, alerting his men.]</color>\n\n";

        // The pistol-shot node gets its own empty link list, which ends the antagonise path.
        List<DialogueLink> dialogueLinksTempTwo = new List<DialogueLink>();
        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTempTwo, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        dialogueTemp = "You tried getting away from the family business?";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        dialogueTemp = "Man. Free will.\n\n<color=cyan>[His laugh is brief, low, contemptuous.]</color>\n\n";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        dialogueTemp = "He is blown like a seed in the wind, lands on earth of bare fertility, and applauds himself on the application of his free will. I spent 17 years fighting the breeze and ended up precisely where I started.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        // The EmiliaDeSoto line is inserted only when she is present. No link jumps across it, so
        // none of the offsets depend on it.
        if (idOne != -1)
        {
            dialogueTemp = "Great. Another mafioso with a story. Hope it's not going to rain today.";

            dialogueLinksTemp = new List<DialogueLink>()
            {
                new DialogueLink(preMissionDialogueNodeNo + 1)
            };

            preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[idOne].characterName, gameDataScript.currentLevelAllyList[idOne].characterName));
            preMissionDialogueNodeNo++;
        }

        dialogueTemp = "So much time spent around sociopaths invited questions into my young mind. What makes men hard and evil? What conditions give rise to an abnormal mind? These questions led me to psychiatry.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        dialogueTemp = "My father acted disappointed, though his approval of the general, though not exact trajectory was clear. He warned me of the problems I would face, and seeing that my mind was set, supported me wholeheartedly.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        dialogueTemp = "<color=cyan>[The smile is faint, but makes it into eyes seeing a different place and time.]</color>\n\nI moved, changed my name, studied, met Sofia, married, graduated, and opened a practice in '84. So, like all sons, I didn't listen. And, like all fathers, he had been right. Perhaps it was just bad timing, with the feud with the Irish kicking off. ";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        dialogueTemp = "My mob connections surfaced. The practice failed. No one wants to tell the son of a mafia boss their fears and secrets. I moved, tried again. Sofia had a boy, Luca, but he... he did not stay long.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        // The ElenaFurey line and the boss's reaction to it add two nodes when she is present. As
        // with the lines above, only +1 links pass through them.
        if (idZero != -1)
        {
            dialogueTemp = "I'm sorry.";

            dialogueLinksTemp = new List<DialogueLink>()
            {
                new DialogueLink(preMissionDialogueNodeNo + 1)
            };

            preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[idZero].characterName, gameDataScript.currentLevelAllyList[idZero].characterName));
            preMissionDialogueNodeNo++;

            dialogueTemp = "<color=cyan>[Vincenze looks surprised. He looks at Elena, evaluating her.]</color>";

            dialogueLinksTemp = new List<DialogueLink>()
            {
                new DialogueLink(preMissionDialogueNodeNo + 1)
            };

            preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
            preMissionDialogueNodeNo++;
        }

        dialogueTemp = "I returned home, beaten, broken, alone. My father took me in, set me to work on the growing, legitimate side of the business. I had a knack for reading people and situations and might have stayed out there on the periphery if it weren't for Mike Ryan. ";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        dialogueTemp = "He was the Mc Intyre gang's top button man, one of a few heavy hitters we hadn't tagged. Crazy Irish bastard took out my father's passing car with a bomb on a lamp-post and finished the job with an uzi. They called it Ryan's Rampage in the papers. Said he was crying and howling and laughing as he sprayed lead into my father's car.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        dialogueTemp = "Killed my father, three bodyguards, two civilians and a cop. It turned out I had a knack for more than just business. I delivered his mad Irish soul to the void, as any good son would.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        dialogueTemp = "The business was my father's life's work, the most tangible thing of him that remained. No, there was no getting away after Mike Ryan.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        // The protagonist's reply, which is the only player line in the boss's backstory run.
        dialogueTemp = "You tried to get away and when it didn't work, you stopped trying, because you were already convinced you'd fail. You're a psychiatrist. You know what learned helplessness is.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        dialogueTemp = "<color=cyan>[Lorio gives you a long appraising look.]</color>\n\nPerhaps you are more than just a thug with a gun... It hardly matters now. One day I am carrying my father's coffin. The next, I am here. I don't much regret the gaudy way I have spent my life, but I would trade it all for a hazy summer day in the park with Sofia and Luca and my father.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        // Counts the optional ally nodes that the arrest branch adds before its closing node. Only
        // EmiliaDeSoto and Arcadi add such nodes.
        int bribeElenaBonus = 0;
        if (idOne != -1) bribeElenaBonus++;
        if (idThree != -1) bribeElenaBonus++;

        dialogueTemp = "";

        // From choice node c, "Take him down" goes to c+1 and "Arrest Lorio" goes to c+2. "Let him
        // walk away" skips the arrest branch, which is c+2, c+3, the optional ally nodes and the
        // closing node. For example, with both allies present the arrest branch runs c+2 to c+6,
        // so the walk option targets c+5+2 = c+7. With neither present, the closing node is c+4
        // and the walk option targets c+5.
        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 2, "Arrest Lorio"),
            new DialogueLink(preMissionDialogueNodeNo + 5 + bribeElenaBonus, "Let him walk away"),
            new DialogueLink(preMissionDialogueNodeNo + 1, "Take him down")
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, true, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        // Node c+1, the "Take him down" line, has an empty link list, so this path ends here.
        dialogueTemp = "Everyone encounters adversity and tragedy, Vincenze. It's one of a handful of constants in life. I'm not leaving here until you and your organisation are out of play.";

        dialogueLinksTemp = new List<DialogueLink>();

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        // Node c+2, the start of the arrest branch.
        dialogueTemp = "You can't give back the lives you've taken, but you can accept responsibility for your actions and punishment for your crimes. Maybe there's solace to be found in that. It's the best deal you're going to get.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        dialogueTemp = "<color=cyan>[Vincenze looks at his manor, then at the ground. There are tears in his eyes. He draws a deep breath and lets it go.]</color>\n\nVery well, crusader. You win.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        // Present only with EmiliaDeSoto. This is the first of the optional nodes counted in
        // bribeElenaBonus, and it carries effect code 14 with 4 and 1.
        if (idOne != -1)
        {
            List<DialogueEffect> speakerIdOneEffectsTemp = new List<DialogueEffect>();
            DialogueEffect speakerIdOneEffectTemp = new DialogueEffect(14, 4, 1);
            speakerIdOneEffectsTemp.Add(speakerIdOneEffectTemp);

            dialogueTemp = "I'm not one for easy praise, but hell, I'm impressed.";

            dialogueLinksTemp = new List<DialogueLink>()
            {
                new DialogueLink(preMissionDialogueNodeNo + 1)
            };

            preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[idOne].characterName, gameDataScript.currentLevelAllyList[idOne].characterName, 0, -1, speakerIdOneEffectsTemp));
            preMissionDialogueNodeNo++;
        }

        // Present only with Arcadi. This is the second counted node, and it carries effect code 14
        // with 3 and 3.
        if (idThree != -1)
        {
            List<DialogueEffect> speakerIdThreeEffectsTemp = new List<DialogueEffect>();
            DialogueEffect speakerIdThreeEffectTemp = new DialogueEffect(14, 3, 3);
            speakerIdThreeEffectsTemp.Add(speakerIdThreeEffectTemp);

            dialogueTemp = "To win without fighting. Is highest form of victory.";

            dialogueLinksTemp = new List<DialogueLink>()
            {
                new DialogueLink(preMissionDialogueNodeNo + 1)
            };

            preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[idThree].characterName, gameDataScript.currentLevelAllyList[idThree].characterName, 0, -1, speakerIdThreeEffectsTemp));
            preMissionDialogueNodeNo++;
        }

        // Effects for the closing node of the arrest branch, added in the order code 32, code 9,
        // code 18. Codes 32 and 18 carry the boss speaker's ID.
        List<DialogueEffect> dialogueEffects = new List<DialogueEffect>();
        DialogueEffect dialogueEffectTempOne = new DialogueEffect(9, 5);
        DialogueEffect dialogueEffectTempTwo = new DialogueEffect(32, speakerOneID);
        DialogueEffect dialogueEffectTempThree = new DialogueEffect(18, speakerOneID);

        dialogueEffects.Add(dialogueEffectTempTwo);
        dialogueEffects.Add(dialogueEffectTempOne);
        dialogueEffects.Add(dialogueEffectTempThree);

        dialogueTemp = "<color=cyan>[You help Vincenze over the wall, and are just about to follow, when a tight burst of automatic fire slams into the masonry just above your head. You drop down and scramble for cover.]</color>";

        // No links, so the arrest branch ends on this node and its effects.
        dialogueLinksTemp = new List<DialogueLink>();
        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp, 0, -1, dialogueEffects));
        preMissionDialogueNodeNo++;

        // Node c+5+bribeElenaBonus, where the walk-away option lands.
        dialogueTemp = "What if I let you walk away?";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
        preMissionDialogueNodeNo++;

        dialogueTemp = "<color=cyan>[Vincenze looks at his manor, then at the ground. There are tears in his eyes. He draws a deep breath and lets it go.]</color>\n\nIt is much better than I deserve. I accept.";

        dialogueLinksTemp = new List<DialogueLink>()
        {
            new DialogueLink(preMissionDialogueNodeNo + 1)
        };

        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPath, speakerNameModified, 1, 0));
        preMissionDialogueNodeNo++;

        // The EmiliaDeSoto objection adds three nodes just before the final node. Nothing jumps
        // past them, so no offset needs to account for them.
        if (idOne != -1)
        {
            dialogueTemp = "The Mafia have trampled the citizens of Reiker for decades! He's the fucking mafia Don! You're just going to let him walk!?";

            dialogueLinksTemp = new List<DialogueLink>()
            {
                new DialogueLink(preMissionDialogueNodeNo + 1)
            };

            preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[idOne].characterName, gameDataScript.currentLevelAllyList[idOne].characterName));
            preMissionDialogueNodeNo++;

            dialogueTemp = "Yes.";

            dialogueLinksTemp = new List<DialogueLink>()
            {
                new DialogueLink(preMissionDialogueNodeNo + 1)
            };

            preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp));
            preMissionDialogueNodeNo++;

            List<DialogueEffect> effectsTempThree = new List<DialogueEffect>();
            // Code 15 with -8 and 1 is attached to the last objection line.
            DialogueEffect effectTempThree = new DialogueEffect(15, -8, 1);
            effectsTempThree.Add(effectTempThree);

            dialogueTemp = "This is bullshit. He tells you a sob story and you turn into Gandhi? Fuck you, Sam. You don't get to make decisions like this. He's a criminal.";

            dialogueLinksTemp = new List<DialogueLink>()
            {
                new DialogueLink(preMissionDialogueNodeNo + 1)
            };

            preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[idOne].characterName, gameDataScript.currentLevelAllyList[idOne].characterName, 0, -1, effectsTempThree));
            preMissionDialogueNodeNo++;
        }

        // The walk-away ending uses the same effect codes as the arrest ending. The difference is
        // that code 9 carries -5 here instead of 5, and dialogueEffectTempThree from the arrest
        // list is added again.
        List<DialogueEffect> dialogueEffectsTwo = new List<DialogueEffect>();
        DialogueEffect dialogueEffectTempFour = new DialogueEffect(9, -5);
        DialogueEffect dialogueEffectTempFive = new DialogueEffect(32, speakerOneID);

        dialogueEffectsTwo.Add(dialogueEffectTempFive);
        dialogueEffectsTwo.Add(dialogueEffectTempFour);
        dialogueEffectsTwo.Add(dialogueEffectTempThree);

        dialogueTemp = "<color=cyan>[You help Vincenze over the wall, and are just about to follow, when a tight burst of automatic fire slams into the masonry just above your head. You drop down and scramble for cover.]</color>";

        // No links, so the walk-away branch ends here.
        dialogueLinksTemp = new List<DialogueLink>();
        preMissionDialogue.Add(new DialogueNode(preMissionDialogueNodeNo, dialogueTemp, false, dialogueLinksTemp, speakerPortraitPathTemp, speakerNameTemp, 0, -1, dialogueEffectsTwo));
        preMissionDialogueNodeNo++;

        // Wraps the finished node list with the criminal position, the criminal rotation and four
        // boolean flags.
        MissionDialogue missionDialogueTemp = new MissionDialogue(preMissionDialogue, criminalCoordinates, criminalRotation, true, true, false, true);
        return missionDialogueTemp;
    }
}
