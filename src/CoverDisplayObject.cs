/*
 * Shows one cover icon by setting its renderer material's main texture and activating it, or hides
 * it.
 */
using UnityEngine;

public class CoverDisplayObjectScript : MonoBehaviour {
	public CoverLevelDisplayManager coverLevelDisplayScript;
	public GameObject thisGameObject;
	public Renderer thisRenderer;	
	
	public void SetInactive () {
		thisGameObject.SetActive(false);
	}
	
	public void SetMaterialAndActivate(Texture coverTextureIn) {
		thisRenderer.material.mainTexture = coverTextureIn;
		thisGameObject.SetActive(true);	
		}
}
