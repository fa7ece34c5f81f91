/*
 * Describes one dialogue sequence: its ordered nodes, when it runs relative to combat, whether
 * enemies notice the player when it ends, an optional starting camera pose, and a newspaper or
 * diary entry reference. The two constructors differ in whether a camera pose is given and in
 * their defaults. Without a pose it defaults to post-combat; with one it defaults to combat and
 * pre-combat.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionDialogue {
	public List<DialogueNode> dialogueNodes;
	public bool isCombatDialogue;
	public bool isPreCombatDialogue;
	public bool isPostCombatDialogue;
	public bool allEnemiesAwareOfPlayerAtEndDialogue;
	public bool requiresCameraPositioning;
	public Vector3 startingCameraPos,startingCameraRot;
	public int newspaperOrDiary;
	public int entryID;

	public MissionDialogue(List<DialogueNode> dialogueNodeListIn,bool isCombatDialogueIn,bool isPreCombatDialogueIn = false,bool isPostCombatDialogueIn = true,bool allEnemiesAwareOfPlayerAtEndDialogueIn = true, int diaryOrNewspaperIn = -1,int entryNumberIn = -1) {
		dialogueNodes = dialogueNodeListIn;
		isCombatDialogue = isCombatDialogueIn;
		isPreCombatDialogue = isPreCombatDialogueIn;
		isPostCombatDialogue = isPostCombatDialogueIn;
		allEnemiesAwareOfPlayerAtEndDialogue = allEnemiesAwareOfPlayerAtEndDialogueIn;
		newspaperOrDiary = diaryOrNewspaperIn;
		entryID = entryNumberIn;
		requiresCameraPositioning = false;
		// Both camera vectors are filled with (-1,-1,-1) when requiresCameraPositioning is false,
		// so they only hold a real pose when that flag is true.
		startingCameraPos = new Vector3(-1,-1,-1);
		startingCameraRot = new Vector3(-1,-1,-1);
	}

	public MissionDialogue(List<DialogueNode> dialogueNodeListIn,Vector3 startingCameraPosIn,Vector3 startingCameraRotIn,bool isCombatDialogueIn = true,bool isPreCombatDialogueIn = true,bool isPostCombatDialogueIn = false,bool allEnemiesAwareOfPlayerAtEndDialogueIn = true, int diaryOrNewspaperIn = -1,int entryNumberIn = -1) {
		dialogueNodes = dialogueNodeListIn;
		isCombatDialogue = isCombatDialogueIn;
		isPreCombatDialogue = isPreCombatDialogueIn;
		isPostCombatDialogue = isPostCombatDialogueIn;
		allEnemiesAwareOfPlayerAtEndDialogue = allEnemiesAwareOfPlayerAtEndDialogueIn;
		requiresCameraPositioning = true;
		startingCameraPos = startingCameraPosIn;
		startingCameraRot = startingCameraRotIn;
		// The diary or newspaper value and the entry number default to -1 in both constructors.
		newspaperOrDiary = diaryOrNewspaperIn;
		entryID = entryNumberIn;
	}
}
