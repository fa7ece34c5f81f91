using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the ally's container, list position and contractor ID so later handlers can find this
/// ally.
/// </summary>
public class AllyCityMapIconScript : MonoBehaviour {

	public UIManagerScript uiManagerScript;

	public int posInCurrentAlliesList;

	/// <summary>
	/// Holds an allyStateEnum value cast to int.
	/// </summary>
	public int allyState;
    
	public CharacterContainer thisAllyContainer;

	public int contractorId;

	//The image component that holds the contractor's portrait on the icon.
	public Image contractorPortrait;

	public enum allyStateEnum
	{
		inActiveTeam,
		inReserveTeam
	}

	/// <summary>
	/// Any container not flagged isOnCurrentTeam is treated as reserve.
	/// </summary>
	public void ConfigureCityMapAllyIcon (CharacterContainer charContainerIn, int positionInCurrentAlliesIn)
	{
		thisAllyContainer = charContainerIn;
		contractorPortrait.sprite = charContainerIn.smallPortait;
		posInCurrentAlliesList = positionInCurrentAlliesIn;

		contractorId = charContainerIn.contractorID;

		//Switch on states described by the container bools.
		if (thisAllyContainer.isOnCurrentTeam == true)
		{
			allyState = (int)allyStateEnum.inActiveTeam;
		}

		else 
		{
			allyState = (int)allyStateEnum.inReserveTeam;
		}
	}


}
