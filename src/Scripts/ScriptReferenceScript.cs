/*
 * Wires the scene's controller scripts to one another at startup. Start finds the battle control,
 * mouse map, UI manager and game data objects and copies their components into fields. It then
 * hands five of those scripts a reference to this instance, asks each of them to gather its own
 * references, and finally starts level setup. The order matters: components must be fetched before
 * this instance is handed out, and all five scripts hold it before any GetReferences call runs.
 */
using UnityEngine;

public class ScriptReferenceScript : MonoBehaviour {


    public GameObject battleControlObject;
    public GameObject gameDataObject;
    public GameObject mouseMapObject;
    public GameObject uiManagerObject;
    public GameObject gameDataPrefab;

    public MapDataScript mapDataScript;
    public MouseMapScript mouseMapScript;
    public PathFindingScript pathFindingScript;
    public MouseTrackerScript mouseTrackerScript;
    public BattleControlScript battleControlScript;
    public GameDataScript gameDataScript;
    public UIManagerScript uiManagerScript;

    // Use this for initialization
    void Start () {
        FindReferenceObjects();
        GetReferenceScripts();
        DistributeReferenceOfSelf();
        InstructOtherScriptsToGetReferences();
        // Level setup runs last, so it starts only after every cross-reference above is in place.
        BeginLevelSetup();
    }
	
    // Update is called once per frame
    void Update () {
		
	}

    public void FindReferenceObjects () {
        battleControlObject = GameObject.Find("BattleControlObject");
        mouseMapObject = GameObject.Find("MouseMap");
        uiManagerObject = GameObject.FindGameObjectWithTag("UIManagerObject");
        gameDataObject = GameObject.FindGameObjectWithTag("GameDataObject");
        
        // When no object carries the GameDataObject tag, a copy of gameDataPrefab is placed at the
        // origin, so the GetComponent<GameDataScript> call below has an object to read from.
        if (gameDataObject == null)
        {
            Debug.Log("ScriptReferenceScript.FindReferenceObjects. No instance of game data object. Instantiating");
            // This means there is no game data object in the environment. Instantiate the prefab.
            gameDataObject = Instantiate(gameDataPrefab, Vector3.zero, Quaternion.identity);
        }
        // A missing UI manager is only logged here; the setup does not stop.
        if (uiManagerObject == null) {
            Debug.Log ("SRS. UI manager is null");
        }
    }
    public void GetReferenceScripts (){
        // These three components share the battle control object. They are looked up by type-name
        // string and cast.
        mapDataScript = (MapDataScript)battleControlObject.GetComponent("MapDataScript");
        pathFindingScript = (PathFindingScript)battleControlObject.GetComponent("PathFindingScript");
        battleControlScript = (BattleControlScript)battleControlObject.GetComponent("BattleControlScript");

        gameDataScript = gameDataObject.GetComponent<GameDataScript>();
        uiManagerScript = uiManagerObject.GetComponent<UIManagerScript>();

        // There are multiple scripts on a single map object. We need to remove it from the generic fetching list.
        mouseMapScript = (MouseMapScript)mouseMapObject.GetComponent("MouseMapScript");
        mouseTrackerScript = (MouseTrackerScript)mouseMapObject.GetComponent("MouseTrackerScript");
    }
    public void DistributeReferenceOfSelf()
    {
        mapDataScript.scriptReferenceScript = this;
        mouseTrackerScript.scriptReferenceScript = this;
        pathFindingScript.scriptReferenceScript = this;
        battleControlScript.scriptReferenceScript = this;
        uiManagerScript.scriptReferenceScript = this;
    }

    public void InstructOtherScriptsToGetReferences()
    {
        mapDataScript.GetReferences();
        mouseTrackerScript.GetReferences();
        pathFindingScript.GetReferences();
        battleControlScript.GetReferences();
        uiManagerScript.GetReferences();
    }

    public void BeginLevelSetup()
    {

        battleControlScript.BeginLevelSetup();
    }
}
