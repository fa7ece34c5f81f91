/*
 * Keeps a display object turned toward the main camera while isActive is set, and lets other code
 * switch grenade splash area objects and the selection tile particles on or off. Start finds the
 * camera by its tag and adds four directional offsets. Update needs that camera and an assigned
 * cthObjectTranform. Two inspector gradients are swapped in as particle lifetime colors to mark
 * the normal and city selectors as busy or ready for input.
 */
using UnityEngine;
using System.Collections.Generic;

public class CTHDisplayObjectScript : MonoBehaviour {

	public Transform mainCamera;
	public CameraControlScript cameraControlScript;

	public GameObject grenadeSplashAreaSphere;
	public GameObject grenadeSplashAreaBase;

	public BattleControlScript battleControlScript;

	public GameObject selectionTileParticleParent;
	public ParticlePlayground.PlaygroundParticlesC selectionParticleScript;

	public GameObject selectionTileParticleParentCity;
	public ParticlePlayground.PlaygroundParticlesC selectionParticleCityScript;
	public Gradient particleSelectionReadyForInput;
	public Gradient particleSelectionBusy;

	public Transform cthObjectTranform;
	public bool isActive = false;

	public List <Vector3> cthDirectionalOffsets = new List <Vector3> ();
	public Vector3 reverseTextVector = new Vector3 (0f, 180f, 0f);

	// Use this for initialization
	void Start () {
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		cameraControlScript = mainCamera.GetComponent<CameraControlScript> ();

		// These four entries are appended after any entries set in the inspector.
		cthDirectionalOffsets.Add (new Vector3(1.5f, 1.25f, 0.5f));
		cthDirectionalOffsets.Add (new Vector3(0.5f, 1.25f, -0.5f));
		cthDirectionalOffsets.Add (new Vector3(-0.5f, 1.25f, 0.5f));
		cthDirectionalOffsets.Add (new Vector3(0.5f, 1.25f, 1.5f));
	}
	
	// Update is called once per frame
	void Update () {
		if (isActive) {
			// The object's own height is used so the turn is only around the vertical axis. For
			// example, with the camera at (10, 20, 5) and the object at y 1, it looks at (10, 1,
			// 5) and does not tilt.
			Vector3 targetPostition = new Vector3( this.mainCamera.position.x, this.cthObjectTranform.position.y , this.mainCamera.position.z ) ;
			this.cthObjectTranform.LookAt( targetPostition );
			// LookAt points the forward axis at the camera, and this half turn makes the back side
			// face the camera instead.
			cthObjectTranform.Rotate(0f,180f,0f);
		}
	}

	public void ShowGrenadeSplashArea()
	{
		grenadeSplashAreaBase.SetActive (true);
		grenadeSplashAreaSphere.SetActive (true);
	}

	public void HideGrenadeSplashArea()
	{
		grenadeSplashAreaBase.SetActive (false);
		grenadeSplashAreaSphere.SetActive (false);
	}

	public void EnableSelectionTileParticleEffects()
	{
		selectionTileParticleParent.SetActive (true);
	}

	public void DisableSelectionTileParticleEffects()
	{
		selectionTileParticleParent.SetActive (false);
	}

	public void SetParticleSelectorBusy()
	{
		// Assigning the gradient changes the particles' colour over their lifetime.
		selectionParticleScript.lifetimeColor = particleSelectionBusy;
	}

	public void SetParticleSelectorReadyForInput()
	{
		selectionParticleScript.lifetimeColor = particleSelectionReadyForInput;
	}

	public void SetParticleSelectorCityBusy()
	{
		Debug.Log ("CTHDisplayObjectScript.SetParticleSelectorBusy. Method called");
		selectionParticleCityScript.lifetimeColor = particleSelectionBusy;
	}

	public void SetParticleSelectorCityReadyForInput()
	{
		selectionParticleCityScript.lifetimeColor = particleSelectionReadyForInput;
	}
}
