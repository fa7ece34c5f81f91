/*
 * Fills the gang intel screen for one gang at a time, on one of two tabs: leaders (boss and up to
 * four lieutenants) or known rackets. HandleGangSelection is the entry point and stores the chosen
 * gang index in gangNumber. It redraws whichever tab isDisplayingGangLeaders selects.
 * ShowLeaderIntel and ShowRacketIntel switch that flag and redraw the same gang. Every lookup goes
 * through uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumber], so gangNumber must
 * be a valid index before any display method runs. GangLeaderPanelScript reads gangNumber and the
 * sprite lists back from this component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GangIntelManager : MonoBehaviour
{
    /// <summary>
    /// Racket display slots. DisplayKnownRackets clears and fills only indices 0 to 2, so at least
    /// three entries are expected.
    /// </summary>
    public List<RacketDisplayScript> racketPanelScriptList = new List<RacketDisplayScript>();
    public UIManagerScript uiManagerScript;

    public GameObject gangIntelParentPanel, leaderParentPanel, racketParentPanel;
    public Transform racketParentPanelTransform;

    public Text noRacketsDiscoveredText;

    public GameObject gangRacketPanelPrefab;
    /// <summary>
    /// Both lists are indexed by gang number. GangLeaderPanelScript uses
    /// unknownGangLeaderSprites[gangNumber] for leaders whose appearance is not known.
    /// </summary>
    public List<Sprite> unknownGangLeaderSprites, knownGangLeaderSprites;
    public GangLeaderPanelScript bossPanelScript;
    /// <summary>
    /// Four lieutenant panels. LoadGangLieutenants always touches indices 0 to 3, so the list needs
    /// at least four entries.
    /// </summary>
    public List<GangLeaderPanelScript> gangLieutenantScriptList;
    public Text gangHeader, charLevelText, equipmentLevelText, disposableIncomeText, estimatedMembershipText, additionalIntelText;

    /// <summary>
    /// Index of the displayed gang in gangList. GetGangExtraIntel treats 0 and 1 as specific gangs
    /// and any other value as the third gang.
    /// </summary>
    public int gangNumber;
    /// <summary>
    /// Chooses which tab HandleGangSelection redraws. It starts on the leaders tab.
    /// </summary>
    public bool isDisplayingGangLeaders = true;

    /// <summary>
    /// Fills the boss and lieutenant panels first, then hides the racket tab and shows the leader
    /// tab inside the main intel panel.
    /// </summary>
    public void DisplayGangLeaders()
    {
        LoadBossInfo();
        LoadGangLieutenants();
        racketParentPanel.SetActive(false);
        leaderParentPanel.SetActive(true);
        gangIntelParentPanel.SetActive(true);
    }

    /// <summary>
    /// The boss panel is configured from entry 0 of gangLeaderList, and only while
    /// CheckIfBossActive is true. Otherwise the panel is hidden.
    /// </summary>
    public void LoadBossInfo()
    {
        Debug.Log("GangIntelManager.LoadBossInfo. Method called.");
        //base info        
        if(uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumber].CheckIfBossActive())
        {
            bossPanelScript.ConfigureGangLeader(uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumber].gangLeaderList[0]);
            bossPanelScript.gameObject.SetActive(true);
        }
        else
        {
            bossPanelScript.gameObject.SetActive(false);
        }
        
        
    }

    public void LoadGangLieutenants()
    {
        Debug.Log("GangIntelManager.LoadLieutenantsInfo. Method called.");

        // The same list holds the boss and the lieutenants. Which index the lieutenants start at
        // depends on whether the boss is active.
        List<GangLeader> gangLieutenantsList = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumber].gangLeaderList;

        // With no active boss, entries 0 to 3 map straight onto panels 0 to 3. Panels past the end
        // of the list are hidden.
        if (!uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumber].CheckIfBossActive())
        {
            if (gangLieutenantsList.Count > 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (gangLieutenantsList.Count > i)
                    {
                        GangLeaderPanelScript thisPanelScript = gangLieutenantScriptList[i];
                        thisPanelScript.gameObject.SetActive(true);
                        thisPanelScript.ConfigureGangLeader(gangLieutenantsList[i]);
                    }
                    else
                    {
                        gangLieutenantScriptList[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    gangLieutenantScriptList[i].gameObject.SetActive(false);
                }
            }
        }
        else if (gangLieutenantsList.Count > 0)
        {
            for (int i = 1; i < 5; i++)
            {
                if (gangLieutenantsList.Count > i)
                {
                    GangLeaderPanelScript thisPanelScript = gangLieutenantScriptList[i - 1];
                    thisPanelScript.gameObject.SetActive(true);
                    thisPanelScript.ConfigureGangLeader(gangLieutenantsList[i]);
                }
                else
                {
                    gangLieutenantScriptList[i - 1].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // An empty list hides all four lieutenant panels.
            for (int i = 1; i < 5; i++)
            {
                gangLieutenantScriptList[i - 1].gameObject.SetActive(false);
            }
        }


    }

    /// <summary>
    /// Switches to the racket tab, refreshes the gang summary at the top, then refills the racket
    /// slots for the current gang.
    /// </summary>
    public void DisplayKnownRackets()
    {
        

        //activate / deactivate tabs
        racketParentPanel.SetActive(true);
        leaderParentPanel.SetActive(false);



        //print gang info at top.
        DisplayGangInfo(gangNumber);

        //first, disable the racket display list
        for (int i = 0; i < 3; i++)
        {
            racketPanelScriptList[i].DisableRacketDisplayObject();
        }

        List<Racket> gangRacketList = uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumber].gangRackets;
        // A separate slot counter is needed because main-base rackets are skipped. Example:
        // rackets [base, A, B] put A in slot 0 and B in slot 1.
        int racketListTrack = 0;
        for (int i = 0; i < gangRacketList.Count; i++)
        {
            if (gangRacketList[i].isMainBase == false)
            {
                racketPanelScriptList[racketListTrack].SetupRacket(gangRacketList[i]);
                racketListTrack += 1;
            }
        }
    }

    /// <summary>
    /// Writes the header, level, wealth and membership texts, then the descriptive intel paragraph,
    /// for the given gang index.
    /// </summary>
    public void DisplayGangInfo(int gangNumberIn)
    {
        gangHeader.text = Enums.gangNameStringsPlural[gangNumberIn];
        charLevelText.text = "Character Level: <color=White>" + uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].finalGangCharacterLevel + "</color>";
        equipmentLevelText.text = "Equipment Level: <color=White>" + uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].finalEquipmentLevel + "</color>";
        disposableIncomeText.text = "Wealth: <color=White>" + GetDisposableWealthString(uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].currentCash) + "</color>";
        // Membership is the base member count plus ReturnAdditionalGangMembers, shown as a range
        // rather than an exact number.
        estimatedMembershipText.text = GetMembershipEstimation(uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].numberOfGangMembers + uiManagerScript.gameDataScript.gangDataScript.gangList[gangNumberIn].ReturnAdditionalGangMembers());
        GetGangExtraIntel(gangNumberIn);
    }

    /// <summary>
    /// The range is the total minus 15 percent to the total plus 15 percent, each truncated toward
    /// zero. Example: 10 gives "8-11" (8.5 becomes 8, 11.5 becomes 11).
    /// </summary>
    public string GetMembershipEstimation(int totalIn)
    {
        string tempString = "Estimated Membership: <color=White>" + (int)(totalIn * 0.85f) + "-" + (int)(totalIn * 1.15f) + "</color>";
        return tempString;
    }

    /// <summary>
    /// Cash is banded by upper bounds that exclude the bound itself. Example: 2500 is "Low" and
    /// 3000 is "Medium". Negative values fall into "Broke".
    /// </summary>
    public string GetDisposableWealthString(int currentCash)
    {
        if(currentCash < 1000)
        {
            return "<color=White>Broke</color>";
        }
        else if(currentCash < 3000)
        {
            return "<color=White>Low</color>";
        }
        else if(currentCash < 8000)
        {
            return "<color=White>Medium</color>";
        }
        else if(currentCash < 15000)
        {
            return "<color=White>High</color>";
        }
        else
        {
            return "<color=White>Very High</color>";
        }
    }

    /// <summary>
    /// Chooses a fixed description by gang index: 0 and 1 get their own text, and any other index
    /// gets the last one.
    /// </summary>
    public void GetGangExtraIntel(int gangNumberIn)
    {
        if (gangNumberIn == 0)
        {
            additionalIntelText.text = "The Mafia's criminal operations are the most diverse of all Reiker's gangs: blackmail, human trafficking, 'insurance' rackets, financial crime, smuggling, organised theft, and assassination, to name a few. To support these activities, they field enforcers as strong arms, made men as troop leaders, and hitmen.\n\nThe Mafia take a balanced approach to combat, being equally confident with firearms and close combat, though they tend not be be as skilled with firearms as survivalists or as deadly in close combat as cultists.\n\nThe Mafia's strength is their versatility, and their weakness is that they tend not to excel in any area.";
        }
        else if(gangNumberIn == 1)
        {
            additionalIntelText.text = "The Church of The Final Exodus are suspected by many, including journalists and city officials, as being the organisation behind the increasing numbers of cultists on the streets of Reiker. There are rumours that the organisation's ideology is based around self-realisation through communing with an alien god, but like all cults, the goals of the organisation are purely financial in nature. Due process will eventually put the 'Church' out of commission, but that won't do any of their soon-to-be victims any good.\n\nThe cultists tend towards high frequency, low yield crime. Put down a half-eaten sandwich and they'll try to steal it. They produce a drug called Elysium, which is not sold outside the organisation, and primarily seems to be a method of controlling their members. They appear to recruit heavily from disillusioned members of the criminal underworld, and in combat prefer getting up close and personal.\n\nThe cultists' strengths are in their numbers and their fanaticism, which makes them dangerous and unpredictable in close quarters fighting. Their weaknesses include poor equipment, and limited numbers of firearms.";
        }
        else
        {
            additionalIntelText.text = "The survivalists are built around a core of ex-military and mercenary operators. Unified by the belief that human civilization is both corrupt and crumbling, their goal appears to be a resource grab before the lights go out.\n\nSurvivalists prefer planned, high-yield crime, such as armed robbery, arms dealing, tiger kidnappings, and assassinating protected individuals. They are universally obsessed with firearms, and as such, prefer ranged combat and tend to field superior equipment than the other gangs. Though less numerous, a combination of fire-power, military training, and combat experienced members results in a highly dangerous organisation which more closely resembles a private army than a gang.\n\nThe survivalist's key weakness are their limited numbers, and their over reliance on firearms, which leaves them vulnerable to skilled close combat fighters.";
        }
    }

    /// <summary>
    /// Stores the selected gang before redrawing, because both display paths read gangNumber rather
    /// than taking a parameter.
    /// </summary>
    public void HandleGangSelection(int gangNoIn)
    {
        gangNumber = gangNoIn;
        if (isDisplayingGangLeaders == true)
        {
            DisplayGangLeaders();
        }
        else
        {
            DisplayKnownRackets();
        }

    }

    /// <summary>
    /// Sets the tab flag before redrawing the current gang, then plays the positive UI sound.
    /// </summary>
    public void ShowLeaderIntel()
    {
        isDisplayingGangLeaders = true;
        HandleGangSelection(gangNumber);
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

    /// <summary>
    /// Same as ShowLeaderIntel, but selects the racket tab.
    /// </summary>
    public void ShowRacketIntel()
    {
        isDisplayingGangLeaders = false;
        HandleGangSelection(gangNumber);
        uiManagerScript.uiInputAudioScript.PlayUIPositive();
    }

}
