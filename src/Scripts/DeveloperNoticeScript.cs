/*
 * Button handlers: one loads the "CompanySplash" scene by name, and the other opens a web page.
 */
using UnityEngine;

public class DeveloperNoticeScript : MonoBehaviour
{
    public void LoadSplash()
    {
        Application.LoadLevel("CompanySplash");
    }

    public void LoadKickstarter()
    {
        Application.OpenURL("http://studio.example/greenlight-vigilantes");
    }
}
