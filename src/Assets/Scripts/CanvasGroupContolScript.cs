/*
 * Turns raycast blocking on or off for the home and personal inventory canvas groups together, so
 * both panels always share one state.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasGroupContolScript : MonoBehaviour
{

	public CanvasGroup homeInventoryCanvasGroup;
	public CanvasGroup personalInventoryCanvasGroup;

	public void BlockRaycasting ()
		{
		homeInventoryCanvasGroup.blocksRaycasts = true;
		personalInventoryCanvasGroup.blocksRaycasts = true;
		}

	public void UnblockRaycasting ()
		{
		homeInventoryCanvasGroup.blocksRaycasts = false;
		personalInventoryCanvasGroup.blocksRaycasts = false;
		}
}
