/*
 * Builds the item tiles for the maintenance screen from three item lists handed in together. Each
 * tile is a prefab instance placed under this object and given its Item and the UI manager. It is
 * named after the item and shows the sprite loaded from Resources by that name. Tiles are tracked
 * in itemDisplayList so that ClearItemDisplayList can remove them all before a rebuild.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MaintainInventoryDisplayScript : MonoBehaviour {

	public UIManagerScript uiManagerScript;
	public GameObject maintainObjectPrefab;
	public List<Item> weaponList;
	public List<Item> equipmentList;
	public List<Item> armourList;
	public List<GameObject> itemDisplayList = new List<GameObject>();

	/// <summary>
	/// Stores the lists and builds tiles at once. Existing tiles are not removed here, so callers
	/// clear first to avoid duplicate tiles.
	/// </summary>
	public void PassItemLists(List<Item> weaponListIn, List<Item> equipmentListIn, List<Item> armourListIn){
		weaponList = weaponListIn;
		equipmentList = equipmentListIn;
		armourList = armourListIn;
		DisplayCurrentInventory ();
	}

	/// <summary>
	/// Adds weapon tiles first, then equipment, then armour, appending to whatever itemDisplayList
	/// already holds. An empty list adds nothing.
	/// </summary>
	public void DisplayCurrentInventory(){

		for (int i = 0; i < weaponList.Count; i++) {

			GameObject thisMaintainObject = Instantiate (maintainObjectPrefab) as GameObject;
			ItemDisplayObjectScript thisMaintainObjectScript = thisMaintainObject.GetComponent<ItemDisplayObjectScript> ();

			thisMaintainObjectScript.thisItem = weaponList [i];
			thisMaintainObjectScript.uiManagerScript = uiManagerScript;
			thisMaintainObject.name = thisMaintainObjectScript.thisItem.name;
			// Passing false keeps the prefab's local layout values rather than preserving its
			// world position under the new parent.
			thisMaintainObject.transform.SetParent (this.gameObject.transform, false);
			// The item's name must match a sprite under Resources/ItemImages. If none matches,
			// Resources.Load returns null and the button shows no image.
			thisMaintainObject.GetComponentInChildren<Button>().GetComponent<Image>().sprite=Resources.Load<Sprite>("ItemImages/"+thisMaintainObject.name);

			itemDisplayList.Add (thisMaintainObject);
		}
		for (int i = 0; i < equipmentList.Count; i++) {

			GameObject thisMaintainObject = Instantiate (maintainObjectPrefab) as GameObject;
			ItemDisplayObjectScript thisMaintainObjectScript = thisMaintainObject.GetComponent<ItemDisplayObjectScript> ();

			thisMaintainObjectScript.thisItem = equipmentList [i];
			thisMaintainObjectScript.uiManagerScript = uiManagerScript;
			thisMaintainObject.name = thisMaintainObjectScript.thisItem.name;
			thisMaintainObject.transform.SetParent (this.gameObject.transform, false);

			thisMaintainObject.GetComponentInChildren<Button>().GetComponent<Image>().sprite=Resources.Load<Sprite>("ItemImages/"+thisMaintainObject.name);

			itemDisplayList.Add (thisMaintainObject);
		}
		for (int i = 0; i < armourList.Count; i++) {

			GameObject thisMaintainObject = Instantiate (maintainObjectPrefab) as GameObject;
			ItemDisplayObjectScript thisMaintainObjectScript = thisMaintainObject.GetComponent<ItemDisplayObjectScript> ();

			thisMaintainObjectScript.thisItem = armourList [i];
			thisMaintainObjectScript.uiManagerScript = uiManagerScript;
			thisMaintainObject.name = thisMaintainObjectScript.thisItem.name;
			thisMaintainObject.transform.SetParent (this.gameObject.transform, false);

			thisMaintainObject.GetComponentInChildren<Button>().GetComponent<Image>().sprite=Resources.Load<Sprite>("ItemImages/"+thisMaintainObject.name);

			itemDisplayList.Add (thisMaintainObject);
		}
	}

	public void ClearItemDisplayList(){

		for (int i = 0; i < itemDisplayList.Count; i++) {
			// Destroy takes effect at the end of the frame, but the list is emptied at once so new
			// tiles can be added in the same frame.
			Destroy (itemDisplayList[i]);
		}
		itemDisplayList.Clear();
	}
}
