using UnityEngine;

//Component of the 3x3 smoke prefab that MapDataScript instantiates on the centre tile of a smoke effect.
//The tiles carry the smoke data (TileScript.isOnSmoke), this prefab only carries the particles and lasts as long as the smoke.
public class TileSmokePrefabScript : MonoBehaviour {

	public int smokeDuration;

	/// <summary>
	/// Reduces the turns until the smoke disapates by one and removes the prefab if
	/// the duration hits zero. FUNCTION RETURNS TRUE IF THE SMOKE WAS CLEARED.
	/// </summary>
	public bool ReduceTurnsOnSmoke (){

		smokeDuration--;
		bool cleared = false;
		if (smokeDuration <= 0){
			Debug.Log ("TileSmokePrefabScript.ReduceTurnsOnSmoke. Smoke prefab cleared.");
			cleared = true;
			Destroy (gameObject);
		}
		return cleared;
	}
}
