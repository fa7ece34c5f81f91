/*
 * Shows one crafting component's stock as "available/required" text. For example, having 3 of 5
 * gives "3/5" in red, while equal or larger stock such as "5/5" shows in white.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraftingComponentDisplayScript : MonoBehaviour {

	public GameObject componentImagePanel;
	public Image componentImage;
	public Text componentAmountText;

	public void SetRequiredAvailableComponentsText(int requiredComponentCount, int availableComponentCount){
		
		if (availableComponentCount >= requiredComponentCount) {
			componentAmountText.text = availableComponentCount.ToString () + "/" + requiredComponentCount.ToString ();
			componentAmountText.color =Color.white;
		} else {
			componentAmountText.text = availableComponentCount.ToString () + "/" + requiredComponentCount.ToString ();
			componentAmountText.color = Color.red;
		}
	}
}
