/*
 * Shows a world-space combat dialogue line with a portrait, fades it in and out, and keeps it
 * turned toward the camera until a timed stop. Setting the text starts everything; the facing loop
 * and the stop timer share the faceCamera flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CombatDialogueScript : MonoBehaviour
{
    public Transform mainCamera;
    public Transform thisTransform;
    public Transform thisGameObject;
    
    public Image characterPortrait;
    public Text dialogueText;
    public FadeUIScript fadeUIScript;

    public bool faceCamera = true;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    // Called by the tutorial manager after the ally has died
    public void EnableCombatDialogueCanvas(Transform mainCameraIn)
    {
        mainCamera = mainCameraIn;
        StartCoroutine(FaceCamera());
        fadeUIScript.SetupFadeIn(0.25f, 0);
        fadeUIScript.SetupFadeOut(0.25f, 2.5f);

        // Call coroutine to stop facing camera
        StartCoroutine(StopFacingCamera(3.2f));

    }

    public void SetCombatDialogueText(string textIn, Transform mainCameraIn)
    {
        dialogueText.text = textIn;
        EnableCombatDialogueCanvas(mainCameraIn);
    }


    /// <summary>
    /// Each frame, points the canvas at the camera's X and Z at the canvas's own height, so only
    /// yaw changes. Zeroing v.x and v.z leaves just the height gap, and subtracting it from the
    /// camera position gives that level point.
    /// </summary>
    IEnumerator FaceCamera()
    {
        faceCamera = true;
        while (faceCamera)
        {
            Vector3 v = mainCamera.position - thisTransform.position;
            v.x = v.z = 0.0f;
            thisTransform.LookAt(mainCamera.transform.position - v);
            thisTransform.Rotate(0, 180, 0); // Rotate 180 to match flipped UI

            yield return new WaitForEndOfFrame();
        }

        yield return null;
    }

    IEnumerator StopFacingCamera(float delayIn)
    {
        yield return new WaitForSeconds(delayIn);
        // faceCamera is shared, so this ends every running FaceCamera loop at its next frame
        // check.
        faceCamera = false;
    }
}
