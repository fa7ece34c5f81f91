using UnityEngine;

//Component on the "IBG" object of a battle map. Holds the prop collections of each scene configuration, which are switched on
//according to the mission data, and the level's interior flags.
public class ConfigurationProps : MonoBehaviour {

	//Interior level (BattleControlScript) and interior data layer (MapDataScript - tiles default to not walkable)
	public bool isInteriorLevel;
	public bool isInteriorForDataLayerPurposes;

	//Border of the level, shown with the OB geometry, and the cover geometry used instead when the OB geometry is off
	public GameObject borderGeometry;
	public GameObject coverGeometry;

	//Props switched on for each scene configuration (-1 = special configuration)
	public GameObject specialConfigProps;
	public GameObject config0Props;
	public GameObject config1Props;
	public GameObject config2Props;
	public GameObject config3Props;
	public GameObject config4Props;

	//Interactable/story props of each scene configuration, switched on and off by the dialogue manager
	public GameObject config0SpecialProps;
	public GameObject config1SpecialProps;
	public GameObject config2SpecialProps;
	public GameObject config3SpecialProps;
	public GameObject config4SpecialProps;

	//Player flee area shown by the flee area toggle
	public GameObject config0PlayerFleeArea;
	public GameObject config1PlayerFleeArea;
	public GameObject config2PlayerFleeArea;
	public GameObject config3PlayerFleeArea;
	public GameObject config4PlayerFleeArea;
}
