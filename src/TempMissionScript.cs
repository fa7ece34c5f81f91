using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Temporary mission script that's used for displaying mission information on current staging area panel
/// </summary>
public class TempMissionScript : MonoBehaviour
{
    public UIManagerScript uiManagerScript;
    public int missionID;

    public Text missionHeading;
    public Text missionDescription;

    void Start()
    {
        // Replaces any reference assigned in the Inspector. It throws if no object carries the
        // UIManagerObject tag.
        uiManagerScript = GameObject.FindGameObjectWithTag("UIManagerObject").GetComponent<UIManagerScript>();
    }

    public void SetMissionID(int missionIDIn)
    {
        missionID = missionIDIn;
    }

    public void SetMissionHeading(string missionHeadingIn)
    {
        missionHeading.text = missionHeadingIn;
    }

    public void SetMissionDescription(string missionDescriptionIn)
    {
        missionDescription.text = missionDescriptionIn;
    }
}
