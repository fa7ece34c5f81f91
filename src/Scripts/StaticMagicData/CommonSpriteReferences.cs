using UnityEngine;
using System.Collections.Generic;

// This script contains references to sprite graphics. This will make common low-level UI sprites more
// less likely to be abandoned accidently when old scenes are destroyed
public class CommonSpriteReferences : MonoBehaviour {

	// This list keeps references to character stat sprites in memory, preventing loading these from disk
	public List<Sprite> charStatSprites = new List<Sprite>();
}
