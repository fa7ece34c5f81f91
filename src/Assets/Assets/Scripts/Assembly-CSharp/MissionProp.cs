/*
 * Describes one prop to place: a resource folder path string, a world position and an integer
 * orientation, all set by the constructor.
 */
using UnityEngine;

public class MissionProp
{
    public string resourceFolderLocation;
    public Vector3 propPhysicalPosition;
    public int propOrientation;

    public MissionProp(string resourceFolderLocationIn, Vector3 propPhysicalPositionIn, int propOrientationIn)
    {
        resourceFolderLocation = resourceFolderLocationIn;
        propPhysicalPosition = propPhysicalPositionIn;
        propOrientation = propOrientationIn;
    }
}
