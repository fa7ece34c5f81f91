/*
 * Fills a racket information panel. SetupRacket always shows the detection progress, but shows
 * level, name, danger, income, defenders, buffs and district only when the player is aware of the
 * racket, and question marks otherwise. It then shows the racket panel, hides the no-racket text
 * and activates this object. SetupNoRacket does the reverse swap of the two children, and values
 * are highlighted with rich-text colour tags.
 */
using UnityEngine;
using UnityEngine.UI;

public class RacketDisplayScript : MonoBehaviour
{
	public GameObject racketPresentPanel;
	public GameObject noRacketPresentText;

	public Text racketNameText;
	public Text detectionText;
	public Text districtText;

	public Text dangerLevelText;
	public Text racketLevelText;
	public Text racketIncomeText;
	public Text defendersText;
	public Text buffsText;

	public void SetupRacket(Racket thisRacketIn)
	{
		// detectionProgress is a fraction, so 0.5 shows as 50%.
		detectionText.text = "Detection: <color=White>" + (thisRacketIn.detectionProgress * 100) + "%</color>";


		if (thisRacketIn.isPlayerAwareOfRacket)
		{
			racketLevelText.text = "Racket Level: <color=White>" + thisRacketIn.racketLevel + "</color>";
			// racketType is used as an index into the shared list of racket names.
			racketNameText.text = RacketDataScript.racketStrings[thisRacketIn.racketType].ToUpper();
			dangerLevelText.text = "Danger Level: <color=White>" + thisRacketIn.racketDangerLevel + "</color>";
			racketIncomeText.text = "Daily Income:<color=White> €" + thisRacketIn.racketIncome + "</color>";
			defendersText.text = "Defenders: <color=White>" + thisRacketIn.racketDefenderList.Count + "</color>";
			buffsText.text = "Buffs: " + GetRacketBonus(thisRacketIn.racketType, thisRacketIn.racketLevel);
			// The district reads as the letter at the grid x index followed by the grid y number;
			// for example, x 2 and y 4 give the third letter then 4.
			districtText.text = "District: <color=White>" + Enums.districtLetters[(int)thisRacketIn.racketGridPos.x] + (int)thisRacketIn.racketGridPos.y + "</color>";
		}
		else
		{
			racketLevelText.text = "Racket Level: <color=White>?</color>";
			racketNameText.text = "UNKNOWN RACKET";
			dangerLevelText.text = "Danger Level: <color=White>?</color>";
			racketIncomeText.text = "Daily Income: <color=White>?</color>";
			defendersText.text = "Defenders: <color=White>?</color>";
			buffsText.text = "Buffs: <color=White>?</color>";
			districtText.text = "District: <color=White>?</color>";
		}



		racketPresentPanel.SetActive(true);
		noRacketPresentText.SetActive(false);

		// This object itself is activated last, so a display hidden by DisableRacketDisplayObject
		// shows again on the next setup.
		EnableRacketDisplayObject();
	}

	public void SetupNoRacket()
	{
		racketPresentPanel.SetActive(false);
		noRacketPresentText.SetActive(true);
	}

	/// <summary>
	/// Level 1 gets the weaker bonus text and any other level gets the stronger one. A racket type
	/// not listed returns an empty string, so the label shows "Buffs: " with nothing after it.
	/// </summary>
	public string GetRacketBonus(int racketTypeIn, int racketLevelIn)
	{
		string bonusString = string.Empty;

		if (racketTypeIn == (int)RacketDataScript.RacketEnums.ElysiumLab)
		{
			if(racketLevelIn == 1)
			{
				bonusString = "<color=White>Each enemy has 40% chance of Jacked Up buff</color>";
			}
			else
			{
				bonusString = "<color=White>Each enemy has 80% chance of Jacked Up buff</color>";
			}
		}
		else if (racketTypeIn == (int)RacketDataScript.RacketEnums.BlackMarket)
		{
			if (racketLevelIn == 1)
			{
				bonusString = "<color=White>Each enemy has 20% chance of Hotloaded Ammo</color>";
			}
			else
			{
				bonusString = "<color=White>+1 equipment bonus & 20% chance of Hotloaded Ammo</color>";
			}
		}
		else if (racketTypeIn == (int)RacketDataScript.RacketEnums.ChopShop)
		{
			if (racketLevelIn == 1)
			{
				bonusString = "<color=White>Each enemy has 30% chance of +1 Melee Weapon level</color>";
			}
			else
			{
				bonusString = "<color=White>Better melee weapon (30%) & better Armour (30%)</color>";
			}
		}
			else if (racketTypeIn == (int)RacketDataScript.RacketEnums.NightClub)
		{
			if (racketLevelIn == 1)
			{
				bonusString = "<color=White>Each enemy has 20% chance of The Old Country Buff</color>";
			}
			else
			{
				bonusString = "<color=White>Each enemy has 40% chance of The Old Country Buff</color>";
			}
		}
		else if (racketTypeIn == (int)RacketDataScript.RacketEnums.TrainingFacility)
		{
			if (racketLevelIn == 1)
			{
				bonusString = "<color=White>Each enemy has 20% chance of Ho-ahh Buff</color>";
			}
			else
			{
				bonusString = "<color=White>Each enemy has 40% chance of Ho-ahh Buff</color>";
			}
		}
		return bonusString;
	}

	public void DisableRacketDisplayObject()
	{
		Debug.Log("RacketDisplayScript.DisableRacketDisplayObject. Method called.");
		this.gameObject.SetActive(false);
	}

	public void EnableRacketDisplayObject()
	{
		this.gameObject.SetActive(true);
	}
}
