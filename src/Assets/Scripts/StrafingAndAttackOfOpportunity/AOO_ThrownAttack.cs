/*
 * Holds a thrown item, its use mode and the grid position of the tile it is thrown at.
 */
using UnityEngine;

public class AooThrownAttack {

    public Vector3 targetTileGridPos;
    public Item thisItem;
    public int useMode;

    public AooThrownAttack(Vector3 targetTileGridPosIn, Item thisItemIn, int useModeIn) {
        targetTileGridPos = targetTileGridPosIn;
        thisItem = thisItemIn;
        useMode = useModeIn;
    }

}
