using UnityEngine;
using System.Collections.Generic;

public class StructureScript : MonoBehaviour {
	/// <summary>
	/// x is the width in columns and y the depth in rows, as GetStructurePosition reads them.
	/// </summary>
	public Vector2 structureSize; // e.g. 3x3 structure is a Vector2, (3, 3). if this structure is wider than it is tall, then the height would still be Vector2 (3,3)
	public Vector2 structureDataLayerOffset; // for non-uniform placements, we use an offset to be added on top of the base behaviour (e.g. 3x3 structure sits in the centre of a z from a tile. had the structure been placed at the wrong time
	//this would mean that a 3 wide structure's left column of tiles had walkability of true (i.e. no cover)

	public Vector4 structureWalkableTileRange; // vector 4 is there to express 4 values for a rectangle - startX etc - for example (1,1) --> (2,2) is a rectangle 1 unit wide, 1 unit high, making these four Vector4 values (1, 1, 2, 2)
	public List<Vector2> walkableTileExceptions = new List<Vector2>(); 
	public Vector3 structureDataLayerPosition; // used to store the data layer origin position - this is NOT the physical position, it relates to the corresponding unit tile position (e.g. where the structure sits in the data layer)
	public int coverLevel; // walls and similar structures provide full cover, thus an arbitrary value can be chosen (2 would seem to make sense given those are the cover values we've been using thus far)

	public bool uniformCover; // determines whether or not all hit locations have uniform cover. if the cover is uniform, the mapDataScript has a much easier time - meaning each tile in the structure has a value for which it can say it has a particular cover
	// CTH for hitting the various structures are determined on the fly

	public bool isVaultable; // can't think of this being used, as it requires specific design, collider prefabs etc, making this automatic seems impractical
	public bool isInteriorStructure; // differentiates between whether or not this is an actual structure, walls get factored in at all, or apartment objects where tiles for all structures are walkable, save for these interior structures. I think this allows for tiles that are walkable to still have cover perhaps
	public bool isDummyStructure; // set structures to inactive, as they are mainly there for creating new threat ranges when they sit above the ground - they won't break damage rays, but sit above the ground


	public StructureScript() {
	}

	public void Awake(){
		// Computed once from the transform in Awake, which Unity runs only once the object is
		// active. Moving the object later leaves the value stale unless this is called again.
		GetStructureDataLayerPosition ();
	}

	public void GetStructureDataLayerPosition(){
		structureDataLayerPosition = this.gameObject.transform.position;
		// Converts the world position to grid units. z is flipped so rows grow as world z falls,
		// with world z 1 at row 0. Example: tile size 2 and world position (4, y, -3) give x 2 and
		// z 2; y stays in world units.
		structureDataLayerPosition.z = (structureDataLayerPosition.z - 1) * -1;
		float tileSize = Enums.tileSize; // temp
		structureDataLayerPosition.x = structureDataLayerPosition.x / tileSize;
		structureDataLayerPosition.z = structureDataLayerPosition.z / tileSize;
	}


	public bool HasStructureEvenX(){
		// The cast truncates, so a size of 2.9 counts as 2 and is even.
		if ((int)structureSize.x % 2 == 0) { // here we use the (int) cast over the float, as, in an imprecise world, we know from the physical renders that the structure was built with ints. using casts allows for good control over things like comparisons between things like a 2x2 unit and a 2.0 unit, which are not deemed equal, despite the 2x2 unit being int based - it will return: FALSE
			return true;
		}
		return false;
	}

	public bool HasStructureEvenY(){
		if ((int)structureSize.y % 2 == 0) {
			return true;
		}
		return false;
	}
}
