using UnityEngine;

public class InputManager : MonoBehaviour {

	public GameDataScript gameDataScript;
	public UIManagerScript uiManagerScript;
	public DialogueManager dialogueManager;
	public bool isInDialogue;

    public string sceneName;
	// Use this for initialization
	void Start () {		
        // Records the scene active at Start through the legacy Application.loadedLevelName.
        sceneName = Application.loadedLevelName;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
}
