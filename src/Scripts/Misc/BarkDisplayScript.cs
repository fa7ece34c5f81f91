using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//class is for the individual units of speech bubbles that will display over characters during battle
public class BarkDisplayScript : MonoBehaviour
{
    //The parent object of all UI elements
    public GameObject parentObject;

    //Store references to the canvas, the panel and the text
    public RectTransform canvasRectTransform, panelRectTransform;
    public Text barkText;

    //store the default colours of the text on the speech bubbles
    public Color enemyTextColour, playerTextColour;

    //Store a reference to the canvas group, which we use to control whether it is active or not
    public CanvasGroup canvasGroup;

    /// <summary>
    /// Keeps PositionBark looping. Whether the bubble can be reused is decided by
    /// canvasGroup.alpha, not by this flag.
    /// </summary>
    public bool isActive;

    public Vector3 bark3DPosition;


    //Method checks to see if the speech bubble is disabled and can be used or not
    public bool CanThisBarkDisplayBeUsed()
    {
        //If the alpha is 0 (i.e. we cannot see this speech bubble, it can be used)
        if(canvasGroup.alpha <= 0)
        {
            Debug.Log("BarkDisplayScript.CanThisBarkDisplayBeUsed. Yes");
            // Any alpha above zero counts as in use, so a bubble is reusable only after
            // DisableUIElement has run.
            return true;
        }
        else
        {
            Debug.Log("BarkDisplayScript.CanThisBarkDisplayBeUsed. No");
            return false;
        }
        
    }

    /// <summary>
    /// Order matters: isActive is set before PositionBark starts, otherwise its loop would exit at
    /// once. The bubble hides itself four seconds later.
    /// </summary>
    public void ConfigureAndDisplayBarkObject(Vector3 tilePhysicalPosIn, Sprite charPortraitIn, bool isPlayerTeamIn, string barkTextIn)
    {
        Debug.Log("BarkDisplayScript.ConfigureAndDisplayBarkObject. Method called.");

        //Set this object as active
        isActive = true;

        barkText.text = barkTextIn;

        if(isPlayerTeamIn == true)
        {
            barkText.color = playerTextColour;
        }
        else
        {
            barkText.color = enemyTextColour;
        }

        //Set the 3d position for the bark object
        bark3DPosition = tilePhysicalPosIn;

        //Set the vertical position high, so that the speech bubble appears above the character
        bark3DPosition.y = 2.0f;

        //Start the coroutine that controls the co-ordinates of the speech bubble
        StartCoroutine(PositionBark());


        //Make the speech bubble visible
        canvasGroup.alpha = 1;

        //Trigger the method that will disable the speech bubble automatically
        StartCoroutine(DisableUIElement(4.0f));


    }

    

    /// <summary>
    /// Converts the viewport point (0 to 1) to a position relative to the canvas centre. On an
    /// 800-wide canvas, viewport x 0.75 gives 600 − 400 = 200. Stops once isActive is false.
    /// </summary>
    IEnumerator PositionBark()
    {
        //Forces the bark element to stay with the character it was displayed for during the whole 'active' period
        //Without this, if the character moved at all or the camera was panned, the bark would no longer be next to the character

        while(isActive)
        {
            Vector2 ViewportPosition = Camera.main.WorldToViewportPoint(bark3DPosition);
            Vector2 WorldObject_ScreenPosition=new Vector2(
            ((ViewportPosition.x*canvasRectTransform.sizeDelta.x)-(canvasRectTransform.sizeDelta.x*0.5f)),
            ((ViewportPosition.y*canvasRectTransform.sizeDelta.y)-(canvasRectTransform.sizeDelta.y*0.5f)));

            //now you can set the position of the ui element
            panelRectTransform.anchoredPosition=WorldObject_ScreenPosition;

            yield return new WaitForEndOfFrame();

        }

        
        
        
    }


    //Method that forcibly disables the bark UI elements after the delay
    public IEnumerator DisableUIElement(float delayIn)
    {
        // WaitForSeconds uses scaled time, so while Time.timeScale is 0 the bubble does not
        // expire.
        yield return new WaitForSeconds(delayIn);

        //Set it to be inactive at the 'data' level
        isActive = false;

        // Alpha 0 makes this bubble available to BarkManager again.
        canvasGroup.alpha = 0;

    }
}
