/*
 * Holds an item use mode against an interactable environment object, with optional strafing tile
 * data.
 */
using UnityEngine;

public class AooVSIEO
{
    public InteractableEnvironmentObject ieoScript;
    public int useMode;
    public bool isStrafe;

    public TileScript currentTileScript;
    public TileScript destinationTileScript;
    public bool isStrafingToOrigin;

    public AooVSIEO(InteractableEnvironmentObject ieoScriptIn, int useModeIn, bool isStrafeIn)
    {

        ieoScript = ieoScriptIn;
        useMode = useModeIn;
        isStrafe = isStrafeIn;

        // Without strafing tiles, both tile fields are null and isStrafingToOrigin is false, so
        // readers must check them before use. The other constructor sets all six fields from its
        // arguments.
        currentTileScript = null;
        destinationTileScript = null;
        isStrafingToOrigin = false;
    }

    public AooVSIEO(InteractableEnvironmentObject ieoScriptIn, int useModeIn, bool isStrafeIn, TileScript currentTileScriptIn, TileScript destinationTileScriptIn, bool isStrafingToOriginIn)
    {

        ieoScript = ieoScriptIn;
        useMode = useModeIn;
        isStrafe = isStrafeIn;
        currentTileScript = currentTileScriptIn;
        destinationTileScript = destinationTileScriptIn;
        isStrafingToOrigin = isStrafingToOriginIn;
    }


}
