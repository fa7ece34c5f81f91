/*
 * Moves and zooms an orthographic city map camera from named cInput keys, but only while the UI
 * manager's cityMapInputAccepted flag is set. Update polls the keys each frame. Movement shifts
 * this object along its own flattened axes within fixed x and z limits. Zooming starts a coroutine
 * that eases orthographicSize by one unit, and isZooming blocks any new zoom until that coroutine
 * ends.
 */
using UnityEngine;
using System.Collections;

public class CityMapInputHandler : MonoBehaviour {	

    public Camera cityMapCamera;
    public Transform cameraTransform;
	public UIManagerScript uiManagerScript;
    public bool isZooming;
    public int orthographicSizeSpeedChangeIn = 2;
    /// <summary>
    /// Base speed in units per second: sideways moves use it as is (3), while forward and back
    /// multiply it by 30 (90 units per second).
    /// </summary>
    private float moveSpeed = 3f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        CheckForCityCameraInput();
	}	
	
	public void CheckForCityCameraInput() {		
		// Each key pair is an if/else, so zoom, sideways and depth can all act in one frame, and
		// the first key of a pair wins when both are held.
		if(uiManagerScript.cityMapInputAccepted) {		
			if(cInput.GetKey("Zoom In")) {				
				Debug.Log ("CameraControlScript.HandleCameraPositioning. Mouse Wheel +");
                ZoomIn();				
			}
		    else if(cInput.GetKey("Zoom Out")) {			
				Debug.Log ("CameraControlScript.HandleCameraPositioning. Mouse Wheel +");
                ZoomOut();				
			}

            if (cInput.GetKey("Camera Right"))
            {
                MoveCameraRight();
            }
            else if (cInput.GetKey("Camera Left"))
            {
                MoveCameraLeft();
            }

            if(cInput.GetKey("Camera Back")) {    
                MoveCameraDown();	
			}
            else if (cInput.GetKey("Camera Forward"))
            {
                MoveCameraUp();
			}
		}
	}	

    public void MoveCameraUp()
    {        
        Vector3 cameraDirection = -gameObject.transform.forward;        
        // The limit is read from cameraTransform while the step moves this object's transform; the
        // test runs before the step, so the last frame can carry z slightly past -5.
        if (cameraTransform.position.z < -5f)
        {
            // Zeroing y keeps height fixed; the vector is not renormalised, so the more the object
            // tilts, the shorter each ground step.
            cameraDirection.y = 0;
            gameObject.transform.position += cameraDirection * moveSpeed * 30 * Time.deltaTime;
        }
    }

    public void MoveCameraDown()
    {        
        Vector3 cameraDirection = gameObject.transform.forward;        
        if (cameraTransform.position.z > -8f)
        {
            cameraDirection.y = 0;
            gameObject.transform.position += cameraDirection * moveSpeed * 30 * Time.deltaTime;
        }
    }

    public void MoveCameraRight()
    {        
        Vector3 cameraDirection = gameObject.transform.right;       
        if (cameraTransform.position.x < 8.5f)
        {
            cameraDirection.y = 0;
            gameObject.transform.position += cameraDirection * moveSpeed * Time.deltaTime;
        }        
    }

    public void MoveCameraLeft()
    {        
        Vector3 cameraDirection = -gameObject.transform.right;
        if (cameraTransform.position.x > 4f)
        {
            cameraDirection.y = 0;
            gameObject.transform.position += cameraDirection * moveSpeed * Time.deltaTime;
        }
    }

    public void ZoomIn()
    {
        float orthoSizeAfterZoomingIn = cityMapCamera.orthographicSize;
        // Example: from size 5 this targets 4, then 3; at 3 the test fails, so whole-number sizes
        // stop at 3.
        if (orthoSizeAfterZoomingIn > 3.05f && isZooming != true)
        {
            orthoSizeAfterZoomingIn--;           
            StartCoroutine(AdjustCameraOrthographicSize(orthoSizeAfterZoomingIn));
        }
    }

    public void ZoomOut()
    {
        float orthoSizeAfterZoomingIn = cityMapCamera.orthographicSize;
        // Example: from 5 this targets 6; at 6 the test fails, so whole-number sizes stay between
        // 3 and 6.
        if (cityMapCamera.orthographicSize <= 5.05f && isZooming != true)
        {
            orthoSizeAfterZoomingIn++;            
            StartCoroutine(AdjustCameraOrthographicSize(orthoSizeAfterZoomingIn));
        }
    }

    IEnumerator AdjustCameraOrthographicSize(float sizeAfterElevationChangeIn)
    {
        Debug.Log("CityMapInputHandle.AdjustCameraOrthographicSize. Coroutine started. Height after elevation change: " + sizeAfterElevationChangeIn);
        isZooming = true;        

        float startSize = cityMapCamera.orthographicSize;
        float finishSize = sizeAfterElevationChangeIn;
        bool desiredSizeReached = false;
        float lerpPercent = 0;

        while (desiredSizeReached == false)
        {
            // With the default speed of 2, the fraction grows by 4 × deltaTime, so one zoom step
            // takes about a quarter second.
            lerpPercent += (orthographicSizeSpeedChangeIn * Time.deltaTime * 2);
            if (lerpPercent > 1)
            {
                cityMapCamera.orthographicSize = finishSize;                
                desiredSizeReached = true;
            }

            // Mathf.Lerp clamps its fraction to 1, so on the last pass this still writes
            // finishSize.
            cityMapCamera.orthographicSize = Mathf.Lerp(startSize, finishSize, lerpPercent); 

            yield return new WaitForEndOfFrame();
        }

        isZooming = false;
    }


	
}
