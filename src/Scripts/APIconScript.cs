/*
 * Holds the Image of one AP icon and swaps its sprite when asked.
 */
using UnityEngine;
using UnityEngine.UI;

public class APIconScript : MonoBehaviour {

	public Image displayImage;

	public void SetIconImage (Sprite newSprite)
	{
		displayImage.sprite = newSprite;
	}


}
