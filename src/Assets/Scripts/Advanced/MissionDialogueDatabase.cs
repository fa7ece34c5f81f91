/*
 * Builds the scripted conversations shown before two missions. Each one is a list of DialogueNode
 * objects wired together by DialogueLink targets and wrapped in a MissionDialogue with a fixed
 * camera placement. Both methods read shared state from gameDataScript: the protagonist's name
 * comes from the first ally, and the enemy speakers come from the current level's criminal list,
 * chosen through GetSpeakerPositions and then MoveSpeakersToStartOfCriminalContainerList. Those
 * speakers supply names, portraits and gendered pronouns for the text. Node IDs come from one
 * running counter that grows after every Add, so a node's place in the build order is its ID, and
 * links are computed relative to that counter.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class MissionDialogueDatabase : MonoBehaviour
{
    /// <summary>
    /// Builds the kidnapping scene: an opening narration, thirteen linear lines between Helena and
    /// the lead survivalist, then a three-option player choice. Each option leads to a node with no
    /// links. The level's criminal list must be non-empty, because its first entry's gang number
    /// seeds the speaker search and speakerList[0] indexes into it.
    /// </summary>
    public MissionDialogue GetDilettanePreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {
        List<DialogueNode> conversationNodeList = new List<DialogueNode>();
        string devonPortrait = "CharacterPortraits/ProtagonistPortrait";
        // The protagonist's name is read from the first entry of allAlliesContainerList, so that
        // list must hold at least one ally before this runs.
        string devonName = gameDataScript.allAlliesContainerList[0].characterName;
        string helenaPortrait = "CharacterPortraits/Helena";
        string helenaName = "Helena Carmichael";

        // sentryList refers to the level's criminal list itself, and every speaker index below is
        // a position in it.
        List<CharacterContainer> sentryList = gameDataScript.currentLevelCriminalContainerList;

        // Create speaker position size, fill with speaker positions with corresponding speaker positions for speaker size in portraitList
        List<int> portraitList = new List<int> { 1 };
        // The -1 here is only a placeholder, since the helper call fills in the real speaker
        // numbers.
        List<int> speakerNoList = new List<int> { -1 }; // Gets redefined in GetSpeakerPositions

        // portraitList.Count is the number of speakers requested, as the log line further down
        // reports; its single entry here asks for one survivalist.
        List<int> speakerList = GetSpeakerPositions(sentryList[0].gangNo, sentryList, portraitList, speakerNoList, cmtsIn, false);
        // The reassigned list replaces the first one, and from here on its entries are used
        // directly as positions in sentryList.
        speakerList = MoveSpeakersToStartOfCriminalContainerList(speakerList, sentryList);

        // gunner is the lead survivalist's position in sentryList. The same speakerList[0] value
        // is handed to the firearms effect at the end of the scene.
        int gunner = speakerList[0];
        int gunnerGender = sentryList[gunner].gender;
        string gunnerName = sentryList[gunner].characterName;
        string gunnerPortrait = sentryList[gunner].portraitLocation;
        // The gender value is used as an index into three pronoun tables, so it must be within
        // their bounds.
        string gunnerPronoun1 = Enums.personalPronounsUpper[gunnerGender];
        string gunnerPronoun2 = Enums.personalPronounsLower[gunnerGender];
        string gunnerPronoun3 = Enums.possessivePronounsLower[gunnerGender];

        Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Gunner position: " + gunner);
        // ***START OF DIALOGUE***

        Vector3 cameraPosition = new Vector3(13.57f, 9f, -31.8f);
        // The camera values are fixed numbers for this scene and are not derived from cmtsIn or
        // the speakers.
        Vector3 cameraOrientation = new Vector3(45f, 90f, 0f);

        Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + portraitList.Count);
        
        // Node IDs start at 0 and match the order in which nodes are added, because the counter is
        // incremented right after each Add.
        int dialogueCounter = 0;

        string newText = "<color=cyan>[Swanton Boulevard is an upmarket slice of Reiker. The apogee of high end retail lined up along broad, pristine streets as far as the eye can see. Most don't display stock behind the thick plate glass fronts, preferring white logos projected on black velvet drapes or minimalist displays of things like artfully paired dead twigs in crystal vases. It's the sort of place that you can lose the shirt off your back, to put a shirt on your back. It's a breeding ground for excess, a training ground for vice, a playground for the ultra rich. Unsurprising that it has become a hunting ground for survivalists.]</color>";
        // The link targets dialogueCounter + 1, which is read before the increment below, so it
        // names the node added next: node 0 links to node 1.
        List<DialogueLink> ll0 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        // The narration is shown under the protagonist's portrait and name. Every protagonist node
        // in this file passes 0 and -1 as its trailing speaker values.
        conversationNodeList.Add(new DialogueNode(dialogueCounter, newText, false, ll0, devonPortrait, devonName, 0, -1, -1));
        dialogueCounter++;

        string helenaText = "Oh my god! You, like, shot Etienne!";
        List<DialogueLink> ll1 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        // Helena is not drawn from speakerList, and her nodes pass 3 and -1. The survivalist's
        // nodes pass 1 and 0, where 0 is the survivalist's index in speakerList.
        conversationNodeList.Add(new DialogueNode(dialogueCounter, helenaText, false, ll1, helenaPortrait, helenaName, 3, -1, -1));
        dialogueCounter++;

        string gunnerText = "<color=cyan>[The bodyguard's down, dead or soon to be. She's treating it like a race, talking fast, as if it's going to get her ahead. The survivalists advance, characteristically alert, eerily synchronised.]</color>\n\nMoney, you want money? I've got money.";
        List<DialogueLink> ll2 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, gunnerText, false, ll2, helenaPortrait, helenaName, 3, -1, -1));
        dialogueCounter++;

        // The pronouns are spliced into the text when the node is built, so the narration matches
        // the gender of whichever survivalist was selected.
        string gunnerText2 = "<color=cyan>[The lead survivalist looks like " + gunnerPronoun2 + " just walked off the set of Apocalypse Now. All hard eyes and hard-boiled indifference, poised with the relaxed alertness that lets you know " + gunnerPronoun2 + "'s ready to go in the blink of an eye.]</color>\n\nMoney. Good. Got it in one.";
        List<DialogueLink> ll3 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, gunnerText2, false, ll3, gunnerPortrait, gunnerName, 1, 0, -1));
        dialogueCounter++;

        string helenaText2 = "<color=cyan>[The idea of escaping in one piece: hope, is like faint light passing through the keyhole of a pitch black cell. The awareness there's still something to lose just makes her the more nervous. A precisely manicured hand that's probably never seen a day's work begins moving toward an inner jacket pocket. Survivalist artillery snaps into place.]</color>";
        List<DialogueLink> ll4 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, helenaText2, false, ll4, helenaPortrait, helenaName, 3, -1, -1));
        dialogueCounter++;

        string gunnerText3 = "Stand down, dammit. What's she going to do? Throw designer hand sanitizer at us? Stand down you assholes.";
        List<DialogueLink> ll5 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, gunnerText3, false, ll5, gunnerPortrait, gunnerName, 1, 0, -1));
        dialogueCounter++;

        // Both lower-case pronoun forms of the survivalist are used inside Helena's line.
        string helenaText3 = "It's my card. I nearly maxed it picking up the new line from Carla Nichols.\n\n<color=cyan>[She stops, shrugs, smiles expectantly at the survivalist as if this is something " + gunnerPronoun2 + " will get, as if these things might be part of " + gunnerPronoun3 + " world.]</color>\n\nIt's still good for a grand. The PIN is...";
        List<DialogueLink> ll6 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, helenaText3, false, ll6, helenaPortrait, helenaName, 3, -1, -1));
        dialogueCounter++;

        string gunnerText4 = "<color=cyan>[The survivalist's shaking head comes to a stop with all the finality of a tombstone being lowered into place.]</color>\n\nWe want money. But, more of it than that, and on our terms, not yours. Get into the vehicle.";
        List<DialogueLink> ll7 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, gunnerText4, false, ll7, gunnerPortrait, gunnerName, 1, 0, -1));
        dialogueCounter++;

        string helenaText4 = "Oh my god! You're, like, kidnapping me?";
        List<DialogueLink> ll8 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, helenaText4, false, ll8, helenaPortrait, helenaName, 3, -1, -1));
        dialogueCounter++;

        string gunnerText5 = "Kid's sharp. Good to see that fancy education didn't go to waste. Consider yourself kidnapped.";
        List<DialogueLink> ll9 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, gunnerText5, false, ll9, gunnerPortrait, gunnerName, 1, 0, -1));
        dialogueCounter++;

        string helenaText5 = "My...my wi...willing co-operation would be much more beneficial than ransom. If you'll allow me to explain...";
        List<DialogueLink> ll10 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, helenaText5, false, ll10, helenaPortrait, helenaName, 3, -1, -1));
        dialogueCounter++;

        string gunnerText6 = "<color=cyan>[The survivalist catches the stall right off the bat, grins.]</color>\n\nPolice ain't going to save you. No more talk. ";
        List<DialogueLink> ll11 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, gunnerText6, false, ll11, gunnerPortrait, gunnerName, 1, 0, -1));
        dialogueCounter++;

        string helenaText6 = "<color=cyan>[She stands to full height. Balance, made tenuous by heels, momentarily evades her. She wobbles, straightens, then speaks. Easy to call the line before she delivers it. It's a classic. Verbalised symbols, a magic incantation, a refuge of privilege that has shielded her many times in the past.]</color>\n\nDo you have any idea who I am? ";
        List<DialogueLink> ll12 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, helenaText6, false, ll12, helenaPortrait, helenaName, 3, -1, -1));
        dialogueCounter++;

        string gunnerText7 = "<color=cyan>[But not today. The words are meaningless in the survivalist world of hyper violence, gun worship and dog eat dog doomsday dreams.]</color>\n\nYou're Helena Carmichael, only child of John Carmichael, CEO of Magnate Electronics. Our presence here, like all our organisation's actions, is very deliberate. ";
        List<DialogueLink> ll13 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, gunnerText7, false, ll13, gunnerPortrait, gunnerName, 1, 0, -1));
        dialogueCounter++;

        // The choice node has empty text. Its options are shown through the labels on its links
        // instead.
        string playerText = string.Empty;
        // With this node at ID 14, the three links resolve to the three nodes built next: Wait
        // goes to 15, Bypass to 16 and Firearms to 17. In each skill option, the requisite's
        // second argument and the first argument of GetDialogueSkillCheckValue are the same
        // number, matching the bracketed tag: 3 for Bypass and 1 for Firearms.
        List<DialogueLink> ll14 = new List<DialogueLink>
            {
                new DialogueLink(dialogueCounter + 1, "Wait"),
                new DialogueLink(dialogueCounter + 2, "[Bypass] Get into position", new DialogueAdvantageRequisite(1, 3, GetDialogueSkillCheckValue(3, 1), 1)),
                new DialogueLink(dialogueCounter + 3, "[Firearms] Open fire", new DialogueAdvantageRequisite(1, 1, GetDialogueSkillCheckValue(1, 1), 1))
            };

        // This is the only node in this method built with true as its third argument, and it is
        // also the only one that carries several labelled links.
        DialogueNode protagonistNode = new DialogueNode(dialogueCounter, playerText, true, ll14, devonPortrait, devonName, 0, -1, -1);
        conversationNodeList.Add(protagonistNode);
        dialogueCounter++;

        string newText2 = "<color=cyan>[The survivalist grabs the young woman, and begins manoeuvring her toward the SUV's open door. It's time to act.]</color>";
        // The empty link list ends the Wait branch. A link to dialogueCounter + 1 here would run
        // straight into the Bypass outcome built next.
        List<DialogueLink> ll15 = new List<DialogueLink>();
        conversationNodeList.Add(new DialogueNode(dialogueCounter, newText2, false, ll15, gunnerPortrait, gunnerName, 1, 0, -1));
        dialogueCounter++;

        // The effect list is attached only to the Bypass outcome node, so it takes effect only
        // when that option is chosen.
        DialogueEffect dE = new DialogueEffect(2, 2);
        List<DialogueEffect> dEl = new List<DialogueEffect>();
        dEl.Add(dE);

        string newText3 = "<color=cyan>[You quickly secure a better position.]</color>";
        List<DialogueLink> ll17 = new List<DialogueLink>();
        // This constructor overload takes the effect list just before the final -1. The empty link
        // list makes this node terminal as well.
        conversationNodeList.Add(new DialogueNode(dialogueCounter, newText3, false, ll17, devonPortrait, devonName, 0, -1, dEl, -1));
        dialogueCounter++;

        // The last argument is the lead survivalist's position in sentryList. This ties the effect
        // to the same character the narration describes being hit.
        DialogueEffect dE2 = new DialogueEffect(true, true, 1, 20, speakerList[0]);

        List<DialogueEffect> dEl2 = new List<DialogueEffect>();
        dEl2.Add(dE2);

        string newText4 = "<color=cyan>[You open fire on the lead survivalist. The round connects with " + gunnerPronoun3 + " armour, and only does minor damage.]</color>";
        List<DialogueLink> ll18 = new List<DialogueLink>();
        // The empty link list makes this the last node of the Firearms branch and of the whole
        // list.
        conversationNodeList.Add(new DialogueNode(dialogueCounter, newText4, false, ll18, devonPortrait, devonName, 0, -1, dEl2, -1));
        dialogueCounter++;

        // The flags and trailing values match those used by the other scene in this file.
        MissionDialogue finishedDialogue = new MissionDialogue(conversationNodeList, cameraPosition, cameraOrientation, true, true, false, true,-1,-1);

        return finishedDialogue;
    }

    /// <summary>
    /// Builds a two-speaker scene whose lines depend on which optional allies are in the current
    /// team. A three-way player choice follows. Two of its branches end in nodes that carry
    /// DialogueEffect lists, and one option links to -1, an ID that no node in this list carries.
    /// </summary>
    public MissionDialogue GetGrandTheologyAutoPreMissionDialogue(int gangNoIn, CityMapTileScript cmtsIn)
    {
        List<DialogueNode> conversationNodeList = new List<DialogueNode>();
        string devonPortrait = "CharacterPortraits/ProtagonistPortrait";
        string devonName = gameDataScript.allAlliesContainerList[0].characterName;

        List<CharacterContainer> sentryList = gameDataScript.currentLevelCriminalContainerList;

        // Each lookup yields -1 when the contractor is not in the current level team, which the
        // checks below rely on. Any other result is used as an index into currentLevelAllyList.
        int jaNum = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.RayCase);
        int karaNum = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.EmiliaDeSoto);
        int valeskaNum = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Edgar);
        int rightonNum = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Caia);
        int dorjeNum = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.Arcadi);
        int sterlingNum = GetVigilanteWithPassedIDPositionInCurrentLevelTeam((int)Enums.contractorEnum.ElenaFurey);

        // Create speaker position size, fill with speaker positions with corresponding speaker positions for speaker size in portraitList
        List<int> portraitList = new List<int> { 0, 0 };
        List<int> speakerNoList = new List<int> { 0, 1 }; // Gets redefined in GetSpeakerPositions

        List<int> speakerList = GetSpeakerPositions(sentryList[0].gangNo, sentryList, portraitList, speakerNoList, cmtsIn, false);
        speakerList = MoveSpeakersToStartOfCriminalContainerList(speakerList, sentryList);

        // churcher1 and churcher2 are the first two speaker positions in sentryList. Their names,
        // portraits and pronouns fill the lines and narration that follow.
        int churcher1 = speakerList[0];
        int churcher1ID = sentryList[speakerList[churcher1]].criminalID;
        int churcher1Gender = sentryList[churcher1].gender;
        string churcher1Name = sentryList[churcher1].characterName;
        string churcher1Portrait = sentryList[churcher1].portraitLocation;
        string churcher1Pronoun1 = Enums.personalPronounsUpper[churcher1Gender];
        string churcher1Pronoun3 = Enums.possessivePronounsLower[churcher1Gender];

        int churcher2 = speakerList[1];
        int churcher2ID = sentryList[speakerList[churcher2]].criminalID;
        int churcher2Gender = sentryList[speakerList[churcher2]].gender;
        string churcher2Name = sentryList[churcher2].characterName;
        string churcher2Portrait = sentryList[churcher2].portraitLocation;
        string churcher2Pronoun2 = Enums.personalPronounsLower[churcher2Gender];

        Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Churcher 1 position: " + churcher1 + " churcher 2 position: "+ churcher2);
        // ***START OF DIALOGUE***

        Vector3 cameraPosition = new Vector3(20f, 9f, -30f);
        Vector3 cameraOrientation = new Vector3(45f, 225f, 0f);

        Debug.Log("MissionDialogueDatabase.GetBootleggersPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + portraitList.Count);

        // As in the other scene, node IDs follow build order. Unlike that scene, some IDs here
        // shift depending on which allies are present.
        int dialogueCounter = 0;

        string enemyText0 = "Poor Brother Angelo. His faith was not a strong enough shield.";
        List<DialogueLink> ll0 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        // Churcher nodes pass 1 followed by their own index in speakerList: 0 for the first
        // churcher and 1 for the second.
        conversationNodeList.Add(new DialogueNode(dialogueCounter, enemyText0, false, ll0, churcher1Portrait, churcher1Name, 1, 0, -1));
        dialogueCounter++;

        string enemyText1 = "<color=cyan>[The other churcher doesn't seem convinced. Maybe " + churcher2Pronoun2 + " skipped Indoctrination 101, or maybe " + churcher2Pronoun2 + " just new to the circus.]</color>\n\nIt's security glass. The brick just bounced off the window.";
        List<DialogueLink> ll1 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, enemyText1, false, ll1, churcher2Portrait, churcher2Name, 1, 1, -1));
        dialogueCounter++;

        string enemyText2 = "The demon security glass works its chaos, blocking the hands of the righteous from the holy five finger discount.";
        List<DialogueLink> ll2 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, enemyText2, false, ll2, churcher1Portrait, churcher1Name, 1, 0, -1));
        dialogueCounter++;

        // An ally line is inserted only when that ally is in the team, and the counter advances
        // only then. Every link is relative to the counter, so the chain stays connected either
        // way. With neither ally present, enemyText3 gets ID 3; with this ally present, the ally's
        // line takes ID 3 and enemyText3 moves to 4.
        if (rightonNum != -1)
        {
            string rightonText1 = "I'm so proud of the human race right now.";
            List<DialogueLink> ll3 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
            // The ally's portrait path is built by appending the ally's characterName to the
            // CharacterPortraits folder. The same name is also used as the displayed speaker name.
            conversationNodeList.Add(new DialogueNode(dialogueCounter, rightonText1, false, ll3, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[rightonNum].characterName, gameDataScript.currentLevelAllyList[rightonNum].characterName, 0, -1, -1));
            dialogueCounter++;
        }

        string enemyText3 = "I'm uncomfortable with assigning effects to unrelated causes. No, physics is the real criminal here.";
        List<DialogueLink> ll4 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, enemyText3, false, ll4, churcher2Portrait, churcher2Name, 1, 1, -1));
        dialogueCounter++;

        string enemyText4 = "Ha, but who created physics?";
        List<DialogueLink> ll5 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, enemyText4, false, ll5, churcher1Portrait, churcher1Name, 1, 0, -1));
        dialogueCounter++;

        // This works the same way as the earlier ally check: it adds one node and one ID only when
        // the ally is in the team.
        if (valeskaNum != -1)
        {
            string valeskaText1 = "I dunno, but if I ever find them....";
            List<DialogueLink> ll10 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
            conversationNodeList.Add(new DialogueNode(dialogueCounter, valeskaText1, false, ll10, "CharacterPortraits/" + gameDataScript.currentLevelAllyList[valeskaNum].characterName, gameDataScript.currentLevelAllyList[valeskaNum].characterName, 0, -1, -1));
            dialogueCounter++;
        }

        string enemyText5 = "I don't know. Now that you mention it, I'm a bit.. iffy on this whole God thing.";
        List<DialogueLink> ll11 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, enemyText5, false, ll11, churcher2Portrait, churcher2Name, 1, 1, -1));
        dialogueCounter++;

        string enemyText6 = "Disbeliever! Nothing may come from nothing. The universe must have been created, and if the universe exists, the being who created it, our Lord, must also exist. Therefore existence of the universe, its laws and contents, proves the existence of our Lord.";
        List<DialogueLink> ll12 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, enemyText6, false, ll12, churcher1Portrait, churcher1Name, 1, 0, -1));
        dialogueCounter++;

        // With no allies present, this choice node is ID 7. The +1 link reaches node 8, which
        // starts the debate branch, and +6 reaches node 13, which starts the single-out branch.
        // With both allies present, every ID rises by 2 and the offsets still land on the same
        // nodes. In both Presence options the skill number is 7; the option marked with a plus
        // passes 2 as the second value of GetDialogueSkillCheckValue, and the plain option passes
        // 0.
        string playerText = string.Empty;
        List<DialogueLink> ll13 = new List<DialogueLink>
            {
                new DialogueLink(-1, "Hit them."),
                new DialogueLink(dialogueCounter + 1, "[Presence+] Join the debate", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7, 2), 1)),
                new DialogueLink(dialogueCounter + 6, "[Presence] Single out the unbeliever ", new DialogueAdvantageRequisite(1, 7, GetDialogueSkillCheckValue(7,0), 1))
            };

        // The flag true marks this as the node whose links are offered as player options.
        DialogueNode protagonistNode = new DialogueNode(dialogueCounter, playerText, true, ll13, devonPortrait, devonName, 0, -1, -1);
        conversationNodeList.Add(protagonistNode);
        dialogueCounter++;

        // The debate branch runs through four linked nodes and ends at the churcher nodes that
        // carry the effects and the empty link list.
        string playerText2 = "Who created God?";
        List<DialogueLink> ll14 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };

        DialogueNode protagonistNode2 = new DialogueNode(dialogueCounter, playerText2, false, ll14, devonPortrait, devonName, 0, -1, -1);
        conversationNodeList.Add(protagonistNode2);
        dialogueCounter++;

        string enemyText8 = "<color=cyan>[The churchers are so engrossed in the discussion, they fail to register you as being outisde the group. The response is rote, like something repeated ad nauseum in a classroom.]</color>\n\nOur Lord was not created. Our Lord has always existed.";
        List<DialogueLink> ll15 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, enemyText8, false, ll15, churcher1Portrait, churcher1Name, 1, 0, -1));
        dialogueCounter++;

        string playerText3 = "If God has always existed, doesn't that disprove the idea that everything must have an cause? And if not everything has a cause, the universe could have come into being without a cause, or creator. In short: your claim that the existence of the universe proves the existence of God is bogus.";
        List<DialogueLink> ll16 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        DialogueNode protagonistNode3 = new DialogueNode(dialogueCounter, playerText3, false, ll16, devonPortrait, devonName, 0, -1, -1);
        conversationNodeList.Add(protagonistNode3);
        dialogueCounter++;

        string enemyText9 = "<color=cyan>[The churcher wrinkles " + churcher1Pronoun3 + " brow, as if focusing on something small in the distance. " + churcher1Pronoun1 + " takes out a pocketbook, scans it for the answer to this particular theological 'oh shit' moment. Doesn't seem to find anything. Starts getting mad. Kicks the pocket-book over a wall.]</color>\n\nScrew this. I'm getting a beer.";
        List<DialogueLink> ll17 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };

        // These effects take criminalID values rather than list positions. Both churchers' IDs are
        // included, so when the first churcher walks off, the effect covers both of them together
        // with the extra dE3 entry.
        List<DialogueEffect> dEl = new List<DialogueEffect>();
        DialogueEffect dE1 = new DialogueEffect(18, churcher1ID);
        DialogueEffect dE2 = new DialogueEffect(18, churcher2ID);
        DialogueEffect dE3 = new DialogueEffect(true, false, 0, 0, -1);
        dEl.Add(dE1);
        dEl.Add(dE2);
        dEl.Add(dE3);

        conversationNodeList.Add(new DialogueNode(dialogueCounter, enemyText9, false, ll17, churcher1Portrait, churcher1Name, 1, 0, dEl, -1));
        dialogueCounter++;

        string enemyText10 = "Me too. This is bullshit.";
        // The empty link list ends the debate branch here. Without it, this node would continue
        // into the single-out branch, which is built directly after.
        List<DialogueLink> ll18 = new List<DialogueLink>();
        conversationNodeList.Add(new DialogueNode(dialogueCounter, enemyText10, false, ll18, churcher2Portrait, churcher2Name, 1, 1, -1));
        dialogueCounter++;

        // The single-out branch starts at this node and is reached only through the +6 link on the
        // choice node.
        string playerText4 = "You don't even believe this stuff. Why are you here?";
        List<DialogueLink> ll19 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };

        DialogueNode protagonistNode4 = new DialogueNode(dialogueCounter, playerText4, false, ll19, devonPortrait, devonName, 0, -1, -1);
        conversationNodeList.Add(protagonistNode4);
        dialogueCounter++;

        string enemyText11 = "Well... I couldn't afford to keep my cable service, and figured this would pass the time.";
        List<DialogueLink> ll20 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };
        conversationNodeList.Add(new DialogueNode(dialogueCounter, enemyText11, false, ll20, churcher2Portrait, churcher2Name, 1, 1, -1));
        dialogueCounter++;

        string playerText5 = "Want to leave before things get unpleasant?";
        List<DialogueLink> ll21 = new List<DialogueLink> { new DialogueLink(dialogueCounter + 1) };

        DialogueNode protagonistNode5 = new DialogueNode(dialogueCounter, playerText5, false, ll21, devonPortrait, devonName, 0, -1, -1);
        conversationNodeList.Add(protagonistNode5);
        dialogueCounter++;

        // Only the second churcher's criminalID is affected at the end of this branch, so the
        // first churcher is not included in this effect.
        List<DialogueEffect> dEl2 = new List<DialogueEffect>();
        DialogueEffect dE4 = new DialogueEffect(18, churcher2ID);
        dEl2.Add(dE4);

        string enemyText12 = "Uh... yeah. Yeah.\n\n<color=cyan>[The churcher takes off at a run. One less problem to deal with.]</color>";
        // The empty link list ends the single-out branch and the conversation list.
        List<DialogueLink> ll23 = new List<DialogueLink>();
        conversationNodeList.Add(new DialogueNode(dialogueCounter, enemyText12, false, ll23, churcher2Portrait, churcher2Name, 1, 1, dEl2, -1));
        dialogueCounter++;

        // The MissionDialogue is built with the same flags and trailing values as the kidnapping
        // scene; only the nodes and camera values differ.
        MissionDialogue finishedDialogue = new MissionDialogue(conversationNodeList, cameraPosition, cameraOrientation, true, true, false, true, -1, -1);

        return finishedDialogue;
    }
}
