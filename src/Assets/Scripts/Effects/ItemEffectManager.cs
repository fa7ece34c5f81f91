/*
 * Copies the battle controller's map-data reference into this component at Start, and again
 * whenever GetReferences is called.
 */
using UnityEngine;

public class ItemEffectManager : MonoBehaviour {

    public MapDataScript mapDataScript;
    public BattleControlScript battleControlScript;

	// Use this for initialization
	private void Start () {
        GetReferences();
	}

    public void GetReferences()
    {
        mapDataScript = battleControlScript.mapDataScript;
    }
}
