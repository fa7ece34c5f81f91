/*
 * Fills one post-mission loot icon with the item's sprite and its quantity shown as "x" then the
 * count, such as x3.
 */
using UnityEngine;
using UnityEngine.UI;

public class PostMissionLootObjectScript : MonoBehaviour
{
    public Text lootQuantity;
    public Image lootImage;

    public void SetupLootObject(Sprite itemSpriteIn, int itemQuantityIn)
    {
        lootImage.sprite = itemSpriteIn;
        lootQuantity.text = "x" + itemQuantityIn;
    }

}
