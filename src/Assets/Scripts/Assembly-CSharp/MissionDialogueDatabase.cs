/*
 * Builds the scripted conversations shown before two missions, each returned as a MissionDialogue
 * that holds a list of DialogueNode entries and a fixed camera position and rotation. Both methods
 * choose the speaking criminal the same way. They call GetSpeakerPositions and then
 * MoveSpeakersToStartOfCriminalContainerList on the level's criminal list. The protagonist's name
 * comes from the first ally in gameDataScript. Nodes are appended in reading order and each
 * DialogueLink names the node that follows, so inserting or removing a node shifts every later
 * target. The nodes built with the flag set to true have empty text and labelled links, one of
 * which is gated by a DialogueAdvantageRequisite.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MissionDialogueDatabase : MonoBehaviour
{

	/// <summary>
	/// The gang number given to GetSpeakerPositions is read from the first entry of the level's
	/// criminal list, so that list must hold at least one criminal or the indexing throws.
	/// </summary>
	public MissionDialogue GetTooManyQuestionsPreMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn)
	{

		List<DialogueNode> dialogueNodeList = new List<DialogueNode> ();

		string leftSpeakerPath = "CharacterPortraits/ProtagonistPortrait";
		// The protagonist is the first entry of allAlliesContainerList, so that list must not be
		// empty when the dialogue is built.
		string leftName = gameDataScript.allAlliesContainerList [0].characterName;
		
		// hardcode the right speaker for conversations with Ray Case
		string rightSpeakerPath = "CharacterPortraits/Ray Case";

		// This is a reference to gameDataScript's list, not a copy, so both names see the same
		// entries in the same order.
		List<CharacterContainer> currentLevelCriminalContainerList = gameDataScript.currentLevelCriminalContainerList;

		Debug.Log ("MissionDialogueDatabase.GetTooManyQuestionsPreMissionDialogue. Number of criminals: " + currentLevelCriminalContainerList.Count);
		
		// One allied speaker is requested with required start tile 2 and one criminal with -1;
		// these lists and cmtsIn are handed to GetSpeakerPositions to pick who talks.
		List<int> requiredAlliedStartingTiles = new List<int> { 2 };
		List<int> requiredCriminalStartingTiles = new List<int> { -1 };
		
		// The returned positions index into currentLevelCriminalContainerList after the move step.
		// Only the first one is used, so at least one must come back or indexing [0] throws
		// ArgumentOutOfRangeException.
		List<int> speakerPositions = GetSpeakerPositions (currentLevelCriminalContainerList [0].gangNo, currentLevelCriminalContainerList, requiredAlliedStartingTiles, requiredCriminalStartingTiles, cmtsIn);
		speakerPositions = MoveSpeakersToStartOfCriminalContainerList (speakerPositions, currentLevelCriminalContainerList);
		
		int rightSpeakerPos = speakerPositions [0];
		// The gender value indexes the Enums pronoun arrays in the narration below, so it must be
		// a valid index into each of them.
		int rightSpeakerGender = currentLevelCriminalContainerList [speakerPositions [0]].gender;


		Debug.Log ("MissionDialogueDatabase.GetTooManyQuestionsPreMissionDialogue. Enforcer position: " + rightSpeakerPos + " required tile: " + currentLevelCriminalContainerList [rightSpeakerPos].requiredStartTile + " gender: " + rightSpeakerGender);
		
		
		// hardcode the camera settings
		Vector3 v3CameraPosition = new Vector3 (13.25f, 6f, -23f);
		Vector3 v3CameraRotation = new Vector3 (45F, 0F, 0F);
		
		
		Debug.Log ("MissionDialogueDatabase.GetTooManyQuestionsPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requiredAlliedStartingTiles.Count);

		string line0 = "<color=cyan>[The enforcer approaches the man in the trench coat, halting just outside arm's distance. " + Enums.possessivePronounsUpper[rightSpeakerGender] + " mouth flexes into a smile of the less than friendly variety.]</color>\n\n" +
			"Been looking for you, Case.";
		// Each link target equals the position the next node will take in dialogueNodeList. Line0
		// is entry 0 and points to 1, line1 is entry 1 and points to 2, and so on up to the choice
		// at entry 11.
		List<DialogueLink> links0 = new List<DialogueLink> { new DialogueLink (1) };
	
		// Enforcer lines use the chosen criminal's own portrait and name and pass rightSpeakerPos
		// as the final argument, while Ray Case lines use the fixed path, the fixed name and 4
		// instead.
		dialogueNodeList.Add (new DialogueNode (0, line0, false, links0, currentLevelCriminalContainerList [speakerPositions [0]].portraitLocation, currentLevelCriminalContainerList [speakerPositions [0]].characterName, 1, rightSpeakerPos));
		
		string line1 = "<color=cyan>[If the casual intimidation is turning the screw on Case, he's not showing it. His manner is blasé to the point of boredom.]</color>\n\n" +
			"I'd say you could call it a day then. Retreat to whatever cockroach infested squat you scuttled out of this morning.";
		List<DialogueLink> links1 = new List<DialogueLink> { new DialogueLink (2) };
		
		dialogueNodeList.Add (new DialogueNode (0, line1, false, links1, rightSpeakerPath, "Ray Case", 4));
		
		string line2 = "While away the night lamenting the state of your life, as you drift closer to oblivion on cheap booze, trying to figure out what started the chain of events that led you spend today trudging through rain, looking for a low rent shamus who's getting too close to something you want to stay hidden.";
		List<DialogueLink> links2 = new List<DialogueLink> { new DialogueLink (3) };
		
		dialogueNodeList.Add (new DialogueNode (0, line2, false, links2, rightSpeakerPath, "Ray Case", 4));
		
		string line3 = "<color=cyan>[The big mobster is untroubled by the fencing. " + Enums.personalPronounsUpper[rightSpeakerGender] + " too is no stranger to dealing with tough guys.]</color>\n\n" +
			"You know why I am here. Good.";
		List<DialogueLink> links3 = new List<DialogueLink> { new DialogueLink (4) };
		dialogueNodeList.Add (new DialogueNode (0, line3, false, links3, currentLevelCriminalContainerList [rightSpeakerPos].portraitLocation, currentLevelCriminalContainerList [rightSpeakerPos].characterName, 1, rightSpeakerPos));
		
		string line4 = "I'm thinking it was the tragic death, some say suicide, of Bubbles, your first cat. All downhill from there.";
		List<DialogueLink> links4 = new List<DialogueLink> { new DialogueLink (5) };
		dialogueNodeList.Add (new DialogueNode (0, line4, false, links4, rightSpeakerPath, "Ray Case", 4));
		
		string line5 = "Funny you should mention cats, Case. Man of your wit must know killed the proverbial one, right?";
		List<DialogueLink> links5 = new List<DialogueLink> { new DialogueLink (6) };
		dialogueNodeList.Add (new DialogueNode (0, line5, false, links5, currentLevelCriminalContainerList [rightSpeakerPos].portraitLocation, currentLevelCriminalContainerList [rightSpeakerPos].characterName, 1, rightSpeakerPos));

		string line6 = "It died of boredom waiting for a wise guy to get to the point.";
		List<DialogueLink> links6 = new List<DialogueLink> { new DialogueLink (7) };
		dialogueNodeList.Add (new DialogueNode (0, line6, false, links6, rightSpeakerPath, "Ray Case", 4));
		
		string line7 = "Funny you should mention stories, Case. Got one for you. A real hum dinger.";
		List<DialogueLink> links7 = new List<DialogueLink> { new DialogueLink (8) };
		dialogueNodeList.Add (new DialogueNode (0, line7, false, links7, currentLevelCriminalContainerList [rightSpeakerPos].portraitLocation, currentLevelCriminalContainerList [rightSpeakerPos].characterName, 1, rightSpeakerPos));

		string line8 = "<color=cyan>[Case throws his arms wide in a gesture of invitation. The enforcer flinches back, mistakenly reading the movement as a play. In a sense it was. You're pretty sure Case was weighing the enforcer up, testing reactions.]</color>\n\n" +
			"Set the stage for me.";
		List<DialogueLink> links8 = new List<DialogueLink> { new DialogueLink (9) };
		dialogueNodeList.Add (new DialogueNode (0, line8, false, links8, rightSpeakerPath, "Ray Case", 4));
				
		string line9 = "This morning, the boss called out something as I crossed the threshold of his office door. Want to know what I think he said?";
		List<DialogueLink> links9 = new List<DialogueLink> { new DialogueLink (10) };
		dialogueNodeList.Add (new DialogueNode (0, line9, false, links9, currentLevelCriminalContainerList [rightSpeakerPos].portraitLocation, currentLevelCriminalContainerList [rightSpeakerPos].characterName, 1, rightSpeakerPos));
		
		string line10 = "Everyone knows. It's the talk of the town. He wanted you to pick up that hot pink number from the Sally Rae summer line for him, cut from the finest slinky satin that will make the most of his ample thighs.";
		List<DialogueLink> links10 = new List<DialogueLink> { new DialogueLink (11) };
		dialogueNodeList.Add (new DialogueNode (0, line10, false, links10, rightSpeakerPath, "Ray Case", 4));

		
		// The choice node's text is empty; what it offers is carried by the labelled links below.
		string line11 = "";
				
		// "Wait it out." leads to entry 12, the enforcer's reply. The Presence option leads to
		// entry 13 and carries a requisite whose value comes from GetDialogueSkillCheckValue(7).
		List<DialogueLink> links11 = new List<DialogueLink> { 
				new DialogueLink (12, "Wait it out."),
				new DialogueLink (13, "[Presence] Draw the enforcer's attention away from Ray Case.", new DialogueAdvantageRequisite (1, 7, GetDialogueSkillCheckValue (7), 1))};	// 1 = skill check, 2 = min, 3 = max
		
		DialogueNode node11 = new DialogueNode (0, line11, true, links11, leftSpeakerPath, leftName, 0);
		
		dialogueNodeList.Add (node11);


		string line12 = "<color=cyan>[The enforcer looks disappointed. Gives Case the eye.]</color>\n\n" +
			"That's disrespectful, Case. You can fence with me. This is what I do for a living, but the moment the first disrespectful word about the boss crosses your lips, you've done something that can not be easily undone. The Boss told me to try not to kill you in getting the point across, but I'm not sure I heard right, anymore.";
		// The reply at entry 12 has no links, so nothing follows it on this branch.
		List<DialogueLink> links12 = new List<DialogueLink> { };
		
		dialogueNodeList.Add (new DialogueNode (0, line12, false, links12, currentLevelCriminalContainerList [rightSpeakerPos].portraitLocation, currentLevelCriminalContainerList [rightSpeakerPos].characterName, 1, rightSpeakerPos));
		
		string line13 = "<color=cyan>[Your mind races, searching for a way to throw the enforcer off guard.]</color>\n\n" +
			Enums.personalPronounsUpper[rightSpeakerGender] + "'s walked right into our trap, Case. Stick to the plan, and we have " + Enums.objectivePronounsLower[rightSpeakerGender] + "!";
		List<DialogueLink> links13 = new List<DialogueLink> { new DialogueLink (14) };
		
		// Only the protagonist's interjection at entry 13 carries a DialogueEffect. It passes -1
		// in the slot where the enforcer's lines pass rightSpeakerPos.
		List<DialogueEffect> lineEffects13 = new List<DialogueEffect> ();
		DialogueEffect de13 = new DialogueEffect (true, false, 0);
		lineEffects13.Add (de13);
		
		DialogueNode node13 = new DialogueNode (0, line13, false, links13, leftSpeakerPath, leftName, 0, -1, lineEffects13);
		
		dialogueNodeList.Add (node13);
		
		string line14 = "<color=cyan>[The Enforcer is distracted by your interjection, and turns to face you.]</color>\n\n";
		// Entry 14 has no links and is the last node on the Presence branch.
		List<DialogueLink> links14 = new List<DialogueLink> {		};
		
		DialogueNode node14 = new DialogueNode (0, line14, false, links14, leftSpeakerPath, leftName, 0);
		
		dialogueNodeList.Add (node14);




		
		// The camera vectors set above travel with the nodes in the returned MissionDialogue.
		MissionDialogue md0 = new MissionDialogue (dialogueNodeList, v3CameraPosition, v3CameraRotation);
		return md0;
		
	}


	/// <summary>
	/// Builds the church scene: an optional exchange between the protagonist and recruited
	/// vigilantes, the Fanatic's sermon to an initiate, and a final choice. The gang number again
	/// comes from the first criminal in the level list.
	/// </summary>
	public MissionDialogue GetPoisonedChalicePreMissionDialogue (int gangNoIn, CityMapTileScript cmtsIn)
	{
		List<DialogueNode> dialogueNodeList = new List<DialogueNode> ();

		string leftSpeakerPath = "CharacterPortraits/ProtagonistPortrait";
		string leftName = gameDataScript.allAlliesContainerList [0].characterName;

		List<CharacterContainer> currentLevelCriminalContainerList = gameDataScript.currentLevelCriminalContainerList;
		
		List<int> requiredAlliedStartingTiles = new List<int> { 2 };
		// Unlike the enforcer scene, the criminal speaker here is requested with required start
		// tile 0.
		List<int> requiredCriminalStartingTiles = new List<int> { 0 };
		
		List<int> speakerPositions = GetSpeakerPositions (currentLevelCriminalContainerList [0].gangNo, currentLevelCriminalContainerList, requiredAlliedStartingTiles, requiredCriminalStartingTiles, cmtsIn);
		speakerPositions = MoveSpeakersToStartOfCriminalContainerList (speakerPositions, currentLevelCriminalContainerList);
		
		int rightSpeakerPos = speakerPositions [0];



		// The initiate is not taken from the level list; its name and portrait are fixed here,
		// while the Fanatic's lines use the criminal found at rightSpeakerPos.
		string rightSpeakerName = "Brother Burton";
		string rightSpeakerPath = "CharacterPortraits/ChurchPortraits/ChurchGoonM";

		Debug.Log ("MissionDialogueDatabase.GetProphetsOfTheFallPreMissionDialogue. Fanatic position: " + rightSpeakerPos);
		
		
		// hardcode the camera settings
		Vector3 v3CameraPosition = new Vector3 (11.7f, 9f, -9f);
		Vector3 v3CameraRotation = new Vector3 (45F, 270F, 0F);
		
		
		Debug.Log ("MissionDialogueDatabase.GetProphetsOfTheFallPreMissionDialogue. Number of enemies in current level list: " + gameDataScript.currentLevelCriminalContainerList.Count + " number of speakers required: " + requiredAlliedStartingTiles.Count);

		// lineCounter is the id the next node receives, and each link targets lineCounter + 1, so
		// ids stay consecutive whichever optional lines are added.
		int lineCounter = 0;
		
		// Each lookup returns -1 when that vigilante is absent from the current team. Otherwise
		// the result is used as an index into currentLevelAllyList.
		int lawyerPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.RayCase);
		int lopezPosition = GetVigilanteWithPassedIDPositionInCurrentLevelTeam ((int)Enums.contractorEnum.ElenaFurey);

		// With Ray Case and Elena Furey both present, the opening takes ids 0 to 4 and the sermon
		// starts at 5. With only Ray Case, the Elena lines are skipped and the sermon starts at 3.
		// With neither, it starts at 0.
		if (lawyerPosition != -1) {
			string line0 = "The stuff this place is churning out is poisoning the city. We know what we need to do. Observations?";
			List<DialogueLink> links0 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
			
			dialogueNodeList.Add (new DialogueNode (lineCounter, line0, false, links0, leftSpeakerPath, leftName, 0));
			lineCounter++;
			
			string line1 = "I got one for you. Either that wallpaper goes or I do.";
			List<DialogueLink> links1 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
			
			// Ally portraits are found by appending the character name to "CharacterPortraits/",
			// so a portrait asset must exist under exactly that name.
			dialogueNodeList.Add (new DialogueNode (lineCounter, line1, false, links1, "CharacterPortraits/" + gameDataScript.currentLevelAllyList [lawyerPosition].characterName, gameDataScript.currentLevelAllyList [lawyerPosition].characterName, 0));
			lineCounter++;
			
			// Elena's lines sit inside the Ray Case check, so they appear only when both
			// vigilantes are in the team.
			if (lopezPosition != -1) {
				string line2 = "Given what we're about to do, that's a possibility.";
				List<DialogueLink> links2 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
				
				dialogueNodeList.Add (new DialogueNode (lineCounter, line2, false, links2, "CharacterPortraits/" + gameDataScript.currentLevelAllyList [lopezPosition].characterName, gameDataScript.currentLevelAllyList [lopezPosition].characterName, 0));
				lineCounter++;
				
				string line3 = "Way to hype up the team!";
				List<DialogueLink> links3 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
				
				dialogueNodeList.Add (new DialogueNode (lineCounter, line3, false, links3, "CharacterPortraits/" + gameDataScript.currentLevelAllyList [lawyerPosition].characterName, gameDataScript.currentLevelAllyList [lawyerPosition].characterName, 0));
				lineCounter++;
				
			}
			
			
			string line4 = "Quiet! Listen!";
			List<DialogueLink> links4 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
			
			dialogueNodeList.Add (new DialogueNode (lineCounter, line4, false, links4, leftSpeakerPath, leftName, 0));
			lineCounter++;
			
			
		}
		
		
		// From here every line is added regardless of team makeup; the Fanatic's entries use the
		// criminal's portrait and name with 0 as the last argument.
		string line5 = "Welcome true brethren. Rejoice! Now that you have accepted the second oath, and met your funding requirements, your station shall be improved to the manufacture of the holy Elysium, and the glorious light of the Church's true plans can be revealed.";
		List<DialogueLink> links5 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
		
		dialogueNodeList.Add (new DialogueNode (lineCounter, line5, false, links5, currentLevelCriminalContainerList [rightSpeakerPos].portraitLocation, currentLevelCriminalContainerList [rightSpeakerPos].characterName, 0));
		lineCounter++;
		
		string line6 = "You mean we aren't just taking back what is rightfully ours, so that our order may buy a sacred land, which we will transform into a paradise on earth?";
		List<DialogueLink> links6 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
		
		// The initiate's questions use the fixed portrait and name set earlier, not an entry of
		// the criminal list.
		dialogueNodeList.Add (new DialogueNode (lineCounter, line6, false, links6, rightSpeakerPath, rightSpeakerName, 0));
		lineCounter++;
		
		string line7 = "<color=cyan>[The Fanatic regards the initiate for a long moment. You get the feeling that, on another day, a question like this might lead to a prolonged encounter with an iron maiden. The Fanatic seems to decide that today, he is in an indulgent mood.]</color>\n\n" +
			"It is the truth, and part of the truth, and a lie. Our true objective must be obfuscated from the unbeliever and the unworthy.";
		List<DialogueLink> links7 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
		
		dialogueNodeList.Add (new DialogueNode (lineCounter, line7, false, links7, currentLevelCriminalContainerList [rightSpeakerPos].portraitLocation, currentLevelCriminalContainerList [rightSpeakerPos].characterName, 0));
		lineCounter++;
		
		string line8 = "Once we have raised the required capital, our order will purchase a very specific island close to Belize, which will be the epicentre of our earthly utopia.";
		List<DialogueLink> links8 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
		
		dialogueNodeList.Add (new DialogueNode (lineCounter, line8, false, links8, currentLevelCriminalContainerList [rightSpeakerPos].portraitLocation, currentLevelCriminalContainerList [rightSpeakerPos].characterName, 0));
		lineCounter++;
		
		string line9 = "<color=cyan>[The Fanatic attaches a valve on a small metal vial to his mask, and releases the contents with a pressurised hiss. Crazy juice. Elysium. His body spasms. He gasps. His voice gains brimstone and fire and a fever edge.]</color>\n\n" +
			"But, only the arrogant could believe that the hands of man are enough to wrought an earthly paradise. Much as this is, it is not enough! We must supplicate ourselves in a plea for divine assistance.";
		List<DialogueLink> links9 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
		
		dialogueNodeList.Add (new DialogueNode (lineCounter, line9, false, links9, currentLevelCriminalContainerList [rightSpeakerPos].portraitLocation, currentLevelCriminalContainerList [rightSpeakerPos].characterName, 0));
		lineCounter++;
		
		string line10 = "Divine assistance?";
		List<DialogueLink> links10 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
		
		dialogueNodeList.Add (new DialogueNode (lineCounter, line10, false, links10, rightSpeakerPath, rightSpeakerName, 0));
		lineCounter++;
		
		string line11 = "Aye, brethren! This world is home to things older than man or beast. Not far from our sanctuary, hidden deep beneath the dark carribean waves lays a slumbering deity, our sleeping God, whom, when the stars are right, and with the proper assistance, shall rise again to rule the world!";
		List<DialogueLink> links11 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
		
		dialogueNodeList.Add (new DialogueNode (lineCounter, line11, false, links11, currentLevelCriminalContainerList [rightSpeakerPos].portraitLocation, currentLevelCriminalContainerList [rightSpeakerPos].characterName, 0));
		lineCounter++;
		
		
		// As in the enforcer scene, the choice node has empty text and its options live in its
		// links.
		string line12 = "";
		
		// Counting entries in dialogueNodeList from this choice, +1 is the chant and +3 is the
		// line about a nagging sense of something missed; the Fanatic's reaction sits at +2. The
		// skill check here calls GetDialogueSkillCheckValue with an extra argument of 1.
		List<DialogueLink> links12 = new List<DialogueLink> { 
				new DialogueLink (lineCounter + 1, "[Presence] Drop into a deep baritone and utter a string of nonsense syllables.", new DialogueAdvantageRequisite (1, 7, GetDialogueSkillCheckValue (7, 1), 1)),	// 1 = skill check, 2 = min, 3 = max
				new DialogueLink (lineCounter + 3, "Begin the assault!")};
		
		DialogueNode node12 = new DialogueNode (lineCounter, line12, true, links12, leftSpeakerPath, leftName, 0);
		
		dialogueNodeList.Add (node12);
		lineCounter++;
		
		string line13 = "Ph'nglui mglw'nafh C'thulhu R'lyeh wgah'nagl fhtagn!";
		List<DialogueLink> links13 = new List<DialogueLink> { new DialogueLink (lineCounter + 1) };
		
		// The chant's DialogueEffect takes a fourth argument, 1, which the enforcer scene's effect
		// does not pass.
		DialogueEffect de13 = new DialogueEffect (true, false, 0, 1);
		List<DialogueEffect> lineEffects13 = new List<DialogueEffect> ();
		lineEffects13.Add (de13);
		
		DialogueNode node13 = new DialogueNode (lineCounter, line13, false, links13, leftSpeakerPath, leftName, 0, -1, lineEffects13);
		
		dialogueNodeList.Add (node13);
		lineCounter++;
		
		string line14 = "<color=cyan>[The fanatic cowers in terror.]</color>\n\n" +
			"Our Lord speaketh! His displeasure is great, as is our peril. Quickly, brethren, join me in appeasing prayer!";
		// The Fanatic's reaction has no links, so the chant branch ends after it.
		List<DialogueLink> links14 = new List<DialogueLink> {  };
		
		dialogueNodeList.Add (new DialogueNode (lineCounter, line14, false, links14, currentLevelCriminalContainerList [rightSpeakerPos].portraitLocation, currentLevelCriminalContainerList [rightSpeakerPos].characterName, 0));
		
		string line15 = "Although there's a nagging sense of something you could have done to tip the odds in your favour, nothing concrete presents itself.";
		List<DialogueLink> links15 = new List<DialogueLink> {  };
		
		// The closing line has no links, and it is the last entry added to the list before the
		// dialogue is returned with the camera settings.
		DialogueNode node15 = new DialogueNode (lineCounter, line15, false, links15, leftSpeakerPath, leftName, 0);
		
		dialogueNodeList.Add (node15);
		lineCounter++;

		MissionDialogue md0 = new MissionDialogue (dialogueNodeList, v3CameraPosition, v3CameraRotation);
		
		return md0;
		
	}

}
