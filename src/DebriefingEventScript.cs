/*
 * Fills a debriefing event entry's type and detail texts from a DebriefingEventStrings value. The
 * image field is not set here.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebriefingEventScript : MonoBehaviour
{
    public Text debEventType;
    public Image debEventImage;
    public Text debEventDetail;

    public void ConfigureDebriefingEventObject(DebriefingEventStrings debEventStringsIn)
    {
        debEventType.text = debEventStringsIn.debriefingEventTypeString;
        debEventDetail.text = debEventStringsIn.debriefingEventDetailString;
    }
}
