using UnityEngine;

/// <summary>
/// Only holds Inspector references; Start and Update do nothing.
/// </summary>
public class SharedMaterialTest : MonoBehaviour {

    public Material sharedMaterial;

    public SkinnedMeshRenderer thisMeshRenderer;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
