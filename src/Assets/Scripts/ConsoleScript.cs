/*
 * Developer console: the Insert key shows or hides the console object, and HandleConsoleRequest
 * applies the typed text to game data. A whole number sets up a racket leader patrol mission with
 * that number. Fixed short codes change game state: a stat or perk point for every ally, 1000
 * cash, contractor type 0, 1 or 2, the shop level bonus, or a new shop inventory. Text that
 * matches none of these does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConsoleScript : MonoBehaviour 
{
	public UIManagerScript uiManagerScript;
	public CityUIScript cityUIScript;
	public GameObject consoleObject;
	public InputField consoleInput;

	private void Update () 
	{
		// GetKeyUp reports only the release frame, so holding the key toggles the console once.
		if (Input.GetKeyUp (KeyCode.Insert)) 
		{
			if (consoleObject.gameObject.activeInHierarchy) 
			{
				consoleObject.gameObject.SetActive (false);
			} 
			else 
			{
				consoleObject.gameObject.SetActive (true);
			}
		}

			
	}

    public void HandleConsoleRequest()
    {
        string debugInputText = consoleInput.text;
        Debug.Log("ConsoleScript.HandleConsoleRequest. Console Text is: " + debugInputText);

        int debugTIPInt;
        // Integer parsing is tried first, so numeric text never reaches the short-code checks.
        bool debugTextIsInt = int.TryParse(debugInputText, out debugTIPInt);

        if (debugTextIsInt)
        {
            int debugInt = int.Parse(debugInputText);
            Debug.Log ("ConsoleScript.HandleConsoleRequest. Int is: " + debugInt);
            uiManagerScript.gameDataScript.SetupPatrolRacketLeaderMission(cityUIScript.currentCityTileScript, 0, false, debugInt);
        }
        else if (debugInputText == "st")
        {
            for (int i = 0; i < uiManagerScript.gameDataScript.allAlliesContainerList.Count; i++)
            {
                uiManagerScript.gameDataScript.allAlliesContainerList[i].availableStatPoints++;
            }
        }
        else if (debugInputText == "pe")
        {
            for (int i = 0; i < uiManagerScript.gameDataScript.allAlliesContainerList.Count; i++)
            {
                uiManagerScript.gameDataScript.allAlliesContainerList[i].availablePerkPoints++;
            }
        }
        else if (debugInputText == "ca")
        {
            uiManagerScript.gameDataScript.IncreaseCash(1000);
        }
        else if (debugInputText == "ef")
        {
            uiManagerScript.gameDataScript.AddContractorToAllAlliesList(0);
        }
        else if (debugInputText == "es")
        {
            uiManagerScript.gameDataScript.AddContractorToAllAlliesList(1);
        }
        else if (debugInputText == "rc")
        {
            uiManagerScript.gameDataScript.AddContractorToAllAlliesList(2);
        }
        else if (debugInputText == "sl")
        {
            uiManagerScript.gameDataScript.shopLevelBonus++;
        }
        else if (debugInputText == "rs")
        {
            uiManagerScript.gameDataScript.RegenerateShopInventory();
        }

    }
}
