/*
 * Keeps four cover icons in north, east, south, west order and shows half or full cover on them
 * from a tile's list of cover codes.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoverLevelDisplayManager : MonoBehaviour {
	public Material halfCoverMaterial;
	public Material fullCoverMaterial;
	public Texture halfCoverTexture;
	public Texture fullCoverTexture;
    
	public CoverDisplayObjectScript northCoverObjectScript;
	public CoverDisplayObjectScript eastCoverObjectScript;
	public CoverDisplayObjectScript southCoverObjectScript;
	public CoverDisplayObjectScript westCoverObjectScript;
	
	public List<CoverDisplayObjectScript> coverDisplayObjectScriptList;
	// Use this for initialization
	void Awake () {
		// The list must exist before DisableCoverIcons iterates it, so that the icons start
		// hidden.
		AddCoverLevelDisplayObjectScriptsToList();
		DisableCoverIcons();
	}

	//Add all direction's covers to list for easier iteration
	public void AddCoverLevelDisplayObjectScriptsToList() {
		coverDisplayObjectScriptList = new List<CoverDisplayObjectScript>();
		coverDisplayObjectScriptList.Add(northCoverObjectScript);
		coverDisplayObjectScriptList.Add(eastCoverObjectScript);
		coverDisplayObjectScriptList.Add(southCoverObjectScript);
		coverDisplayObjectScriptList.Add(westCoverObjectScript);		
	}
	
	// if the units have moved, there should be no covers being displayed
	public void DisableCoverIcons() {
		for (int i = 0; i < coverDisplayObjectScriptList.Count; i++) 
		{
			coverDisplayObjectScriptList[i].SetInactive();
		}
	}
	
	public void DisplayTileCoverLevel(List<int> coverListIn) {
		
		// Indexes 0 to 3 map to north, east, south and west, so the input may hold at most four
		// entries. Code 2 shows half cover and 3 shows full cover. Any other code leaves that icon
		// as it was, so an old icon stays until DisableCoverIcons runs.
		for (int i = 0; i < coverListIn.Count; i++) {
			if(coverListIn[i] == 2) {
				coverDisplayObjectScriptList[i].SetMaterialAndActivate(halfCoverTexture);
			}
			else if(coverListIn[i] == 3) {				
				coverDisplayObjectScriptList[i].SetMaterialAndActivate(fullCoverTexture);
			}
		}

	}
}
