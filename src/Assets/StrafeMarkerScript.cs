/*
 * Clickable marker that moves a character between its cone-of-fire origin tile and an adjacent
 * full-cover tile. A left-button release over the marker toggles on isInShotgunOrigin: from the
 * origin the character moves to this marker's tile, otherwise it returns to the origin. Each move
 * rebuilds the markers through ConeOfFireScript and refreshes the chance-to-hit labels for the new
 * tile.
 */
using UnityEngine;

public class StrafeMarkerScript : MonoBehaviour 
{
    public GameObject strafeMarkerObject;
    public ConeOfFireScript coneOfFireScript;

    public TileScript thisStrafeMarkerTileScript;

    public int selectedAdjacentFullCoverPosition;

	/// <summary>
	/// Unity calls this every frame the pointer is over the marker's collider. GetMouseButtonUp(0)
	/// limits the action to the frame the left button is released.
	/// </summary>
	void OnMouseOver()
    {
        
        if (Input.GetMouseButtonUp(0))
        {
            Debug.Log("StrafeMarkerScript.OnMouseOver. Click detected");
            if (coneOfFireScript.characterMainScript.isInShotgunOrigin)
            {
                Debug.Log("StrafeMarkerScript.OnMouseOver. Character is in strafe origin and moving to cone of fire strafe.");
                MoveToShotgunFiringPoint();
            }
            else
            {
                Debug.Log("StrafeMarkerScript.OnMouseOver. Character is at a strafe marker and is moving to origin.");
                ReturnToShotgunOrigin();
            }
        }
    }

    /// <summary>
    /// After this move only one marker remains: the one on the origin tile with index -1, which is
    /// where ReturnToShotgunOrigin runs from.
    /// </summary>
    public void MoveToShotgunFiringPoint()
    {
        coneOfFireScript.characterMainScript.isInShotgunOrigin = false;

        Vector3 strafeMarkerTilePhysPos = thisStrafeMarkerTileScript.tilePhysicalPosition;
        coneOfFireScript.characterMainScript.gameObject.transform.position = strafeMarkerTilePhysPos;
        coneOfFireScript.characterMainScript.currentTile = thisStrafeMarkerTileScript;

        coneOfFireScript.characterMainScript.selectedFullCoverMovePosition = selectedAdjacentFullCoverPosition;

        // This marker is among those destroyed, but Destroy is deferred to the end of the frame,
        // so the remaining lines still run.
        coneOfFireScript.ClearAllStrafeLocationMarkers();
        coneOfFireScript.InstantiateStrafeLocationMarker(coneOfFireScript.characterMainScript.shotgunOriginTile, -1);

        coneOfFireScript.RefreshConeOfFireCharacterCTH();
    }

    /// <summary>
    /// Runs on the origin marker, so this marker's tile position is the origin position.
    /// selectedFullCoverMovePosition goes back to -1 and the full set of adjacent markers is
    /// rebuilt.
    /// </summary>
    public void ReturnToShotgunOrigin()
    {
        coneOfFireScript.characterMainScript.isInShotgunOrigin = true;

        Vector3 characterOrigin = thisStrafeMarkerTileScript.tilePhysicalPosition;
        coneOfFireScript.characterMainScript.gameObject.transform.position = characterOrigin;
        coneOfFireScript.characterMainScript.currentTile = coneOfFireScript.characterMainScript.shotgunOriginTile;

        coneOfFireScript.characterMainScript.selectedFullCoverMovePosition = -1;

        coneOfFireScript.ClearAllStrafeLocationMarkers();
        coneOfFireScript.InstantiateStrafeLocationMarkers();

        coneOfFireScript.RefreshConeOfFireCharacterCTH();
    }
}
