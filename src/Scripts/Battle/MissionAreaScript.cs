using UnityEngine;

//Component on the mission area objects of a battle map (tag "MissionArea"). The object's position and scale give the tiles it covers.
//BattleControlScript.SetupMissionAreas reads the areas of the current scene configuration and switches all of them off.
public class MissionAreaScript : MonoBehaviour {

	public Transform thisMissionAreaTransform;

	//Which scene configuration this area belongs to (-1 = special configuration)
	public int sceneConfiguration;

	//Enums.MissionAreaTypes: 0 = start, 1 = enemy spawn, 2 = exit, 3 = alternative start
	public int missionAreaType;

	//0 = player, 1 = criminal faction, 4 = contractor, 5 = extra criminals spawned in
	public int missionAreaFaction;

	//Facing of the characters placed on this area
	public float characterRotation;

	//Position of the dialogue speaker placed on this area (-1 = no speaker)
	public int speakerPosition = -1;

	void Awake () {
		thisMissionAreaTransform = this.gameObject.transform;
	}
}
