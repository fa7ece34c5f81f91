/*
 * A floating "+N" intel label that removes its own game object three seconds after it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntelGainedScriptText : MonoBehaviour
{
	public Text intelGainedText;
	// Use this for initialization
	void Start ()
    {
        Invoke("DestroyTextObject", 3.0f);
	}

    public void SetIntelGainedText(float intelGainedIn)
    {
        // Shows the gain with one decimal place and a leading plus sign. Example: 2 shows "+2.0".
        intelGainedText.text = "+" + intelGainedIn.ToString("f1");
    }

    public void DestroyTextObject()
    {
        Destroy(this.gameObject);
    }
}
