/*
 * A button for one recipe. Clicking it makes this recipe the manager's active one. SetUpgradeIcon
 * shows the icon at activeIconNumber, where -1 means no icon, so any other value must be below
 * upgradeIconList's count.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ReceipeDisplayButtonScript : MonoBehaviour {
	
	public CraftingReceipe thisReceipe;
	public UIManagerScript uiManagerScript;
	public Image itemImage;
	public Image itemDetailImage;
	public List<GameObject> upgradeIconList;

	public void SetActiveReceipe(){
		uiManagerScript.craftAndRepairManager.SetActiveReceipe (thisReceipe, true);
	}

	public void SetItemImage(Sprite thisSpriteIn){
		itemDetailImage.sprite = thisSpriteIn;
		itemDetailImage.gameObject.SetActive(true);
	}

	public void SetUpgradeIcon(){
		if (thisReceipe.activeIconNumber > -1) {
			upgradeIconList[thisReceipe.activeIconNumber].SetActive(true);
		}
	}
}
