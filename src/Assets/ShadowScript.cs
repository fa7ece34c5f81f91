using UnityEngine;

/// <summary>
/// Exposes only parentObjectTransform. Start and Update are empty.
/// </summary>
public class ShadowScript : MonoBehaviour {

    public Transform parentObjectTransform;




	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
