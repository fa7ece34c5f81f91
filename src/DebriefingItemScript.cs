/*
 * Sets the title and value texts of one debriefing line item.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebriefingItemScript : MonoBehaviour {
    public Text debriefingItemTitle;
    public Text debriefingItemValue;

    public void SetDebriefingItemText(string titleIn, string valueIn)
    {
        debriefingItemTitle.text = titleIn;
        debriefingItemValue.text = valueIn;
    }
}
