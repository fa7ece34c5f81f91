using UnityEngine;

using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Each icon GameObject list stays index-aligned with its APIconScript list. The Ensure methods add
/// to and remove from both together, so index i refers to the same icon in each.
/// </summary>
public class APDisplayScript : MonoBehaviour {

	public UIManagerScript uiManagerScript;

	public GameObject apDisplayParentPanel;
	public Transform apDisplayPanelTransform;
	public Transform moveAPDisplayPanelTransform;

	public GameObject noAPNotificationPanel;

	public List <GameObject> instantiatedAPIconGameobjectList;
	public List <APIconScript> instantiatedAPIconScriptList;
	public List <GameObject> instantiatedMoveAPIconGameobjectList;
	public List <APIconScript> instantiatedMoveAPIconScriptList;
	public Text apCostText;

	public GameObject apIconPrefab;
	public Sprite unusedAPIcon;
	public Sprite thisActionAPUseIcon;
	public Sprite usedAPIcon;
	public Sprite moveAPIcon;

	/// <summary>
	/// Replaces any list contents serialized from the Inspector, so the icon lists start empty and
	/// only the Ensure methods fill them.
	/// </summary>
	private void Awake () 
	{
		instantiatedAPIconGameobjectList = new List<GameObject>();
		instantiatedAPIconScriptList = new List<APIconScript>();
		instantiatedMoveAPIconGameobjectList = new List<GameObject>();
		instantiatedMoveAPIconScriptList = new List<APIconScript>();
	}

	// Update is called once per frame
	void Update () 
	{
		
	}


	/// <summary>
	/// The text turns red only when the cost exceeds current AP. For example, cost 3 with 2 AP
	/// shows "AP: 3/2" in red, while equal values stay white.
	/// </summary>
	public void SetAPText(int actionCostAP, int currentAP)
	{
		apCostText.text = "AP: " + actionCostAP + "/" + currentAP;

		if (actionCostAP > currentAP)
		{
			apCostText.color = Color.red;
		}

		else 
		{
			apCostText.color = Color.white;
		}
	}


	public void SetEnabledStateOfAPText(bool requestedStateIn)
	{
		apCostText.gameObject.SetActive(requestedStateIn);
	}


	//This method is being use when the player is selecting actions to indicate the cost of the action.
	//Perhaps to be used in demo as well to illustrate what the action actually costs.
	public void HandleAPDisplay(int currentActionAPCostIn, int currentActionsMoveCost, CharacterContainer selectedCharContainerIn)
	{
		// Move icons are drawn first. With 3 max move, 2 current and a move cost of 1, one icon
		// shows move left, one shows this action's spend and one shows move already used. If the
		// move cost is above current move, the shortfall is charged to main AP below.
		int charAPMax = selectedCharContainerIn.actionPointsMax;
		int charCurrentAP = selectedCharContainerIn.actionPointsCurrent;

		int charMoveMax = selectedCharContainerIn.maxMoveAP;
		int charCurrentMove = selectedCharContainerIn.currentMoveAP;

		//Switch off the no Ap panel (irrespective of whether it's on or not).
		SwitchOffNoAPPanel();

		//Make sure the character has the correct number of AP icon gameobjects instantiated.
		EnsureCorrectNumberOfAPIconsInList(charAPMax);

		//Make sure the character has the correct number of AP icon gameobjects instantiated.
		EnsureCorrectNumberOfMoveAPIconsInList(charMoveMax);

		//The unmodified current action AP should just be either the same, if not more, than the current move cost for that action.
		//i.e. you can't move 2 steps and then make an action that costs 1 AP and expect only to have spent 1 AP on movement.
		//Therefore once we've established that information we can set the movement AP icons to the correct sprites.

		//So first establish how much current AP would remain, if all the current move was spent.
		int currentMoveAPModifier = charCurrentMove - currentActionsMoveCost;

		//Next establish the current maximum amount of AP for that action, taking any movement cost mods into account.
		int movementAPCostCap = charMoveMax - charCurrentMove;

		//It's possible, after an action has been performed, for the character to have lost their additional move AP.
		//We can determine this using the variable currentMoveAPModifier, which will equate to - 1 or less.
		//In either case we have to be very careful about how the AP display is drawn. The number of current move AP shown is always equal to 
		//currentCharMoveAP, minus the currentActionsMoveCost.
		int currentMoveAPShowing = charCurrentMove - currentActionsMoveCost;

		//If the value is too low, we will just select 0
		if (currentMoveAPShowing < 0)
		{
			currentMoveAPShowing = 0;
		}

		//First handle the presentation of the move AP icons, then we can present the general AP icons.
		//Then we handle the move icons, starting with the current move AP.
		for (int i = 0; i < charMoveMax; i++)
		{
			//This part handles the display of the current move AP amount before this cost will be applied.
			if (i < currentMoveAPShowing)
			{
				// Move AP still left after this action's move cost, clamped at 0.
				SetMoveAPIconSprite(i, moveAPIcon);
			}

			//We then handle the display of the current move AP orbs that have already been used.
			//Therefore we are using a negative comparison.
			else if (i >= charMoveMax - movementAPCostCap)
			{
				// The last charMoveMax - charCurrentMove icons show move AP spent before this
				// action.
				SetMoveAPIconSprite(i, usedAPIcon);
			}

			//Any that have not already been displayed are the ones for the upcoming action cost and therefore are showing
			//how many move AP would be expended if the action is performed.
			else
			{
				SetMoveAPIconSprite(i, thisActionAPUseIcon);
			}
		}


		//First make sure the actual current AP, not a projection, is taken into account if the current move cost takes move AP over the max 
		//that was possible for this action.
		if (currentMoveAPModifier < 0)
		{
			// The move shortfall is added to the main AP cost. For example, 2 move AP left and a
			// move cost of 3 adds 1 AP. Everything after this, including the text, uses the raised
			// cost.
			currentActionAPCostIn += (currentMoveAPModifier * -1);
		}


		//Then the AP icons can be displayed.
		//First check to make sure the cost is lower or equal to the current AP.
		if (currentActionAPCostIn > charCurrentAP)
		{
			// With too little AP the AP icons keep their previous sprites and only a combat
			// notification is raised.
			SwitchOnNoAPPanel();
		}

		//Then configure the AP display.
		else 
		{
			//The new number of unspent AP for the unit.
			int currentUnsetAP = charCurrentAP - (currentActionAPCostIn);

			///The new number of AP that would be spent if this action took place.
			int newUsedAP = currentUnsetAP + currentActionAPCostIn;

			//After that, a loop iterates through the icons, to set their images to the correct values.
			for (int i = 0; i < charAPMax; i++)
			{
				//Display icons that are unused but would not have been expended if the current action took place.						
				if (i < currentUnsetAP)
				{
					// newUsedAP always equals charCurrentAP. With 4 max, 3 current and a cost of
					// 1, icons 0 and 1 stay unused, icon 2 shows this action and icon 3 shows
					// used.
					SetAPIconSprite(i, unusedAPIcon);
				}

				//Display icons as unused which would be used if the action took place.
				else if (i < newUsedAP)
				{
					SetAPIconSprite(i, thisActionAPUseIcon);
				}

				//Display the icons showing that the AP would be 'used up' if the current action took place.
				else
				{
					SetAPIconSprite(i, usedAPIcon);
				}
			}
		}


		//Finally set the ap text to the correct values.
		SetAPText(currentActionAPCostIn, charCurrentAP);


	}//End of HandleAPDisplay


	/// <summary>
	/// The index must be below the icon count, so the matching Ensure method has to run first.
	/// </summary>
	public void SetAPIconSprite(int iconListPosIn, Sprite iconSpriteIn)
	{
		instantiatedAPIconScriptList[iconListPosIn].displayImage.sprite = iconSpriteIn;
	}


	public void SetMoveAPIconSprite(int iconListPosIn, Sprite iconSpriteIn)
	{
		instantiatedMoveAPIconScriptList[iconListPosIn].displayImage.sprite = iconSpriteIn;
	}


	/// <summary>
	/// Grows or trims both AP icon lists to exactly charMaxAPIn; a value of 0 removes every icon.
	/// </summary>
	public void EnsureCorrectNumberOfAPIconsInList(int charMaxAPIn)
	{

		int currentIconNumbers = instantiatedAPIconGameobjectList.Count;

		//This number is how many icons, if any need to be instantiated.
		int instantiationNo = charMaxAPIn - currentIconNumbers;

		//Create new ones if there's possibility of the current character having more max AP than the list has spaces for.
		if (instantiationNo > 0)
		{
			for (int i = 0; i < instantiationNo; i++)
			{
				GameObject newIconObject = Instantiate (apIconPrefab) as GameObject;
				// Passing false keeps the prefab's local layout values under the panel instead of
				// preserving its world position.
				newIconObject.transform.SetParent (apDisplayPanelTransform, false);

				instantiatedAPIconGameobjectList.Add (newIconObject);

				APIconScript newIconScript = newIconObject.GetComponent<APIconScript>();
				instantiatedAPIconScriptList.Add(newIconScript);
			}
		}

		//This means the character has less max AP than the number of AP Icons instantiated. 
		//Therefore remove the un-needed ones.
		else if (instantiationNo < 0)
		{
			//Start with the end of the list and work forwards
			for (int i = instantiatedAPIconGameobjectList.Count - 1; i > (currentIconNumbers + instantiationNo) - 1; i--)
			{
				// Walks backwards down to index charMaxAPIn, so 5 icons with a max of 3 removes
				// indices 4 and 3. Going backwards stops RemoveAt from shifting entries not yet
				// visited. Destroy takes effect at the end of the frame, but the list entries are
				// removed at once.
				Destroy (instantiatedAPIconGameobjectList[i]);
				instantiatedAPIconGameobjectList.RemoveAt(i);
				instantiatedAPIconScriptList.RemoveAt(i);
			}
		}
	}


	/// <summary>
	/// Same rule as the AP version, for the icons under moveAPDisplayPanelTransform.
	/// </summary>
	public void EnsureCorrectNumberOfMoveAPIconsInList(int charMaxMoveAPIn)
	{

		int currentIconNumbers = instantiatedMoveAPIconGameobjectList.Count;

		//This number is how many icons, if any need to be instantiated.
		int instantiationNo = charMaxMoveAPIn - currentIconNumbers;

		//Create new ones if there's possibility of the current character having more max AP than the list has spaces for.
		if (instantiationNo > 0)
		{
			for (int i = 0; i < instantiationNo; i++)
			{
				GameObject newIconObject = Instantiate (apIconPrefab) as GameObject;
				newIconObject.transform.SetParent (moveAPDisplayPanelTransform, false);

				instantiatedMoveAPIconGameobjectList.Add (newIconObject);

				APIconScript newIconScript = newIconObject.GetComponent<APIconScript>();
				instantiatedMoveAPIconScriptList.Add(newIconScript);
			}
		}

		//This means the character has less max AP than the number of AP Icons instantiated. 
		//Therefore remove the un-needed ones.
		else if (instantiationNo < 0)
		{
			//Start with the end of the list and work forwards
			for (int i = instantiatedMoveAPIconGameobjectList.Count - 1; i > (currentIconNumbers + instantiationNo) - 1; i--)
			{
				Destroy (instantiatedMoveAPIconGameobjectList[i]);
				instantiatedMoveAPIconGameobjectList.RemoveAt(i);
				instantiatedMoveAPIconScriptList.RemoveAt(i);
			}
		}
	}


	public void SwitchOnAPDisplay ()
	{
		apDisplayParentPanel.SetActive (true);
	}


	public void SwitchOffAPDisplay ()
	{
		apDisplayParentPanel.SetActive (false);
	}


	/// <summary>
	/// Reports the shortfall through the notification manager rather than by activating
	/// noAPNotificationPanel.
	/// </summary>
	public void SwitchOnNoAPPanel ()
	{
		uiManagerScript.notificationManager.InstantiateCombatNotification ("Insufficient AP");
	}


	public void SwitchOffNoAPPanel ()
	{
		noAPNotificationPanel.SetActive (false);
	}


}
