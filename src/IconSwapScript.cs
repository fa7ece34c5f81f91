/*
 * Swaps a UI image between a normal sprite and a hover sprite, through two methods meant for
 * pointer enter and exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconSwapScript : MonoBehaviour
{
    public Image uiImage;
    public Sprite normalIcon, mouseOverIcon;
	
    public void ChangeToNormalIcon()
    {
        uiImage.sprite = normalIcon;
    }

    public void ChangeToMouseOverIcon()
    {
        uiImage.sprite = mouseOverIcon;
    }
}
