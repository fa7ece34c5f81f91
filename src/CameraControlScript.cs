/*
 * Drives the tactics camera: it pans, rotates and zooms under player input, follows a target when
 * the game takes control, and moves itself so two fighting characters stay on screen. Each frame
 * Update casts a ray from the camera onto the mouse-map layer and stores the hit as
 * screenCentrePosition. Rotation pivots around that point and the map-bounds check is measured
 * from it, so the ray must land before input is handled. Long moves such as elevation changes,
 * focusing, shaking and FOV swoops run as coroutines that lerp the transform over several frames
 * and set flags like elevationBeingChanged to block input that would clash with them. Several
 * post-process effects are switched on or off here from the values in
 * uiManagerScript.gameOptionsScript.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using System.Collections;
using System.Collections.Generic;

public class CameraControlScript : MonoBehaviour
{
    /// <summary>
    /// Rotation speed in degrees per second, used both to turn the transform and to count down
    /// targetAngle in RotateCamera.
    /// </summary>
    const float rotationAmount = 250f;
	public Transform cameraTransform;
	public GameObject mainCamera;
	public Camera thisCamera;
	public UIManagerScript uiManagerScript;
	public Transform target;
	/// <summary>
	/// When true, input drives the camera and LateUpdate skips FollowTarget;
	/// SetCameraUnderPlayerControl forces this to true whenever cameraControlType is above zero.
	/// </summary>
	public bool isCameraUnderPlayerControl = true;
	public bool isCameraFollowingTarget;
	/// <summary>
	/// Set by CheckIfRangedAttackerAndDefenderWithinFieldOfView so that FollowTarget in LateUpdate
	/// does not pull the camera away while it is being moved to show both characters.
	/// </summary>
	public bool blockCameraFollowing;
	/// <summary>
	/// Set once the camera has been raised to show a ranged shot; GetRequiredCameraPosition passes
	/// it to FocusCameraOnArea so the camera drops back to height 9, then clears it.
	/// </summary>
	public bool elevationHasBeenIncreasedToShowRangedShot;

	//droplet scripts
	public GameObject rainParticleParent;
	public ParticlePlayground.PlaygroundParticlesC rainParticleScript;
	public ParticlePlayground.PlaygroundParticlesC rainMistParticleScript;
	public SeeThroughSystem seeThroughSystem;
	public HBAO hbao;

	public ColorCorrectionCurves colourCorrectionCurvesScript;
	public CameraFilterPack_Color_BrightContrastSaturation brightnessContrastScript;

	/// <summary>
	/// Mouse-map point under the centre of the view, refreshed in Update; it is the pivot for
	/// RotateCamera and the origin for CheckIfCameraMovementIsInBounds.
	/// </summary>
	public Vector3 screenCentrePosition;
	/// <summary>
	/// Facing code from GetCameraDirection: 0, 1 or 2 near 0, 90 or 180 degrees of yaw, and 3 for
	/// any other yaw.
	/// </summary>
	public int cameraDirection;

	public int cameraRotationType;

	/// <summary>
	/// True from the moment a rotate key is released until RotateCamera has used up targetAngle;
	/// elevation changes are refused while it is set.
	/// </summary>
	public bool rotateCamera;
	/// <summary>
	/// True while AdjustCameraElevation runs; rotation input and new elevation changes are ignored
	/// until it clears.
	/// </summary>
	public bool elevationBeingChanged;
	public bool allowCameraChangeElevation = true;

	/// <summary>
	/// Degrees of turn still to do. Input adds or subtracts 90 or 45, and RotateCamera moves it
	/// back toward zero.
	/// </summary>
	float targetAngle;
	float focusSpeed = 1.5f;
	float fastFocusSpeed = 4f;

	public bool isMouseScrollingDisabled;
	public float cameraMoveSpeedMultiplier = 1;

	public float moveSpeed = 8f;
	public float distanceFromTarget = 5f;

	public bool isLockedOnTarget;

	/// <summary>
	/// Allowed camera heights run from 6 to 24 in steps of 3, which gives the seven levels that
	/// xRotByElevation holds, one pitch per level.
	/// </summary>
	float maxElevation = 24f;
	float minElevation = 6f;
	int elevationStep = 3;
	/// <summary>
	/// Index into xRotByElevation, computed as (height - 6) / 3; at height 12 it is 2, giving a
	/// pitch of 50 degrees.
	/// </summary>
	public int currentElevationPosition;
	//list of the various x rotations for the camera at different heights
	List<float> xRotByElevation = new List<float>()
	{ 
		45,
		45,
		50,
		55,
		60,
		 65f,
		70f
	};

	/// <summary>
	/// Must match the number of entries in xRotByElevation; it caps the index in
	/// IncreaseCameraElevationUntilBothCharactersInFOV.
	/// </summary>
	int numberOfElevationLevels = 7;

	/// <summary>
	/// Pan speed grows with height so that the ground seems to move at a similar rate; set by
	/// SetCameraMoveSpeedBasedOnElevation.
	/// </summary>
	public float cameraMovementSpeedElevationMultiplier = 1.0f;

	float elevationGainSpeed = 5f;
	float fastElevationGainSpeed = 8f;
	public float dampTime = 0.15f;
	Vector3 velocity = Vector3.zero;

	Vector2 mousePosition;
	Vector2 mousePositionRelativeToScreen;
	/// <summary>
	/// Edge-scroll margins as fractions of the screen: the cursor must be within 1 percent of an
	/// edge. On a 1920 pixel wide screen that means x below 19.2 or above 1900.8 pixels.
	/// </summary>
	float xMinScrollValue = .01f;
	float xMaxScrollValue = .99f;
	float yMinScrollValue = .01f;
	float yMaxScrollValue = .99f;

	public GameObject mouseMap;
	public MouseMapScript mouseMapScript;
	/// <summary>
	/// Map limits in world units. x rises from xStartPhysicalPos to xEndPhysicalPos, while z falls
	/// from zStartPhysicalPos to zEndPhysicalPos, as CalculateMapBoundaries sets them.
	/// </summary>
	public float xStartPhysicalPos;
	public float xEndPhysicalPos;
	public float zStartPhysicalPos = 1f;
	public float zEndPhysicalPos;

	public float cameraMinXPos;
	public float cameraMaxXPos;
	public float cameraMinZPos;
	public float cameraMaxZPos;

	public CameraFilterPack_Pixelisation_OilPaintHQ oilPaintingFilter;
	public CameraFilterPack_TV_Vintage tvVintageFilter;
	public CameraFilterPack_TV_Distorted tvDistortedFilter;
	public CameraFilterPack_TV_VHS_Rewind tvRewindFiler;
	public NoiseAndGrain filmGrain;
	public bool isReducingOilPaintingFilter;
	public float oilFilterFadeSpeed = 1.0f;

	float currentDistortionLerpTime;

	public BloomOptimized cameraBloom;

	public LayerMask mouseMapOnlyMask;

	public float xSpeed = 200.0f;
	public float ySpeed = 150.0f;
	public float yMinLimit = -20;
	public float yMaxLimit = 80;

	private void Awake()
	{
		// The transform is cached in Awake so that other scripts' Start methods can use
		// cameraTransform safely.
		cameraTransform = transform;
	}

    // Use this for initialization
    void Start()
    {
		// The UI manager must exist and carry this tag, because every options lookup below goes
		// through it.
		uiManagerScript = GameObject.FindGameObjectWithTag("UIManagerObject").GetComponent<UIManagerScript>();

		CheckCameraRelatedQualitySettings();
	}

	private void Update()
	{
		RaycastHit hit;
		// Ray along the camera's forward axis, up to 50 units, against the mouse-map layer only.
		// If nothing is hit, screenCentrePosition keeps the value from the last frame.
		Physics.Raycast(cameraTransform.position, cameraTransform.forward, out hit, 50, mouseMapOnlyMask);

		if(hit.transform != null)
        {
			screenCentrePosition = hit.point;
		}

		if (isReducingOilPaintingFilter)
        {
			DecrementOilPaintingFilterTowardZero();
		}

		if (isCameraUnderPlayerControl)
		{
			// Input is read after the centre point is updated, so the bounds check and the
			// rotation pivot use this frame's ground point.
			CheckForCameraInput();
		}
	}

	private void FixedUpdate()
	{
		if (isCameraUnderPlayerControl)
		{
			// Rotation runs in FixedUpdate, so Time.deltaTime there is the fixed step; at 0.02 s
			// each step turns 5 degrees, and a 90 degree turn takes 18 steps.
			RotateCamera();
		}
	}

	private void LateUpdate()
	{
		if (isCameraUnderPlayerControl)
		{
			return;
		}

		// Auto-follow only runs in control type 0 and while no framing coroutine has blocked it.
		if (!blockCameraFollowing && uiManagerScript.gameOptionsScript.cameraControlType == 0)
		{
			FollowTarget();
		}
	}

	public void CheckForCameraInput()
	{
		// Panning, rotation and edge scrolling are suppressed while the main UI is open, but zoom
		// input below is still read.
		if (isCameraUnderPlayerControl && !uiManagerScript.mainUIActive)
		{
			CheckForCameraMovementInput();
			CheckForCameraRotationInput();
			CheckForMouseScrolling();
		}

		CheckForCameraElevationInput();
		
	}

	public void CheckIfMouseScrollingIsDisabledInOptions()
    {
		// Stores the saved option in the flag that CheckForMouseScrolling tests.
		isMouseScrollingDisabled = uiManagerScript.gameOptionsScript.RetrieveMouseScrollingSetting();
    }

	public void ToggleMouseScrolling()
    {
		if(isMouseScrollingDisabled == true)
        {
			isMouseScrollingDisabled = false;
        }
        else
        {
			isMouseScrollingDisabled = true;
		}
    }

	public void CheckForCameraMovementInput()
	{
		if (cInput.GetKey("Camera Right"))
		{
			MoveCameraRight();
		}

		if (cInput.GetKey("Camera Left"))
		{
			MoveCameraLeft();
		}

		if (cInput.GetKey("Camera Back"))
		{
			MoveCameraBack();
		}

		if (cInput.GetKey("Camera Forward"))
		{
			MoveCameraForward();
		}
	}

	/// <summary>
	/// Rotation type 0 turns in quarter turns and any other type turns in eighth turns. Steps add
	/// up, so two quick presses of 90 queue 180 degrees. With 45 degree steps the yaw can end on a
	/// diagonal, which GetCameraDirection reports as 3.
	/// </summary>
	public void CheckForCameraRotationInput()
    {
		if(uiManagerScript.gameOptionsScript.cameraRotationType == 0)
        {
			// Acts on key release, so holding the key queues only one step. Steps are refused
			// while the elevation lerp runs.
			if (cInput.GetKeyUp("Camera Clockwise") && elevationBeingChanged == false)
			{
				targetAngle -= 90;
				rotateCamera = true;
			}

			if (cInput.GetKeyUp("Camera Anti Clockwise") && elevationBeingChanged == false)
			{
				targetAngle += 90;
				rotateCamera = true;
			}
		}
		else
        {
			if (cInput.GetKeyUp("Camera Clockwise") && elevationBeingChanged == false)
			{
				targetAngle -= 45;
				rotateCamera = true;
			}

			if (cInput.GetKeyUp("Camera Anti Clockwise") && elevationBeingChanged == false)
			{
				targetAngle += 45;
				rotateCamera = true;
			}
		}
		
	}
	
	/// <summary>
	/// GetKey is true on every frame the key is held, but SetupCameraElevationChange starts nothing
	/// while a change is already running, so a held key moves one step at a time.
	/// </summary>
	public void CheckForCameraElevationInput()
    {
		//zoom in
		if (cInput.GetKey("Zoom In"))
		{
			SetupCameraElevationChange(-elevationStep);
		}

		if (cInput.GetKey("Zoom Out"))
		{
			SetupCameraElevationChange(elevationStep);
		}
	}

	public void CheckForMouseScrolling()
    {
		if (isMouseScrollingDisabled == false)
		{
			mousePosition = Input.mousePosition;
			// Converts the pixel position to a fraction of the screen, from 0 to 1 on each axis,
			// so the margins work at any resolution.
			mousePositionRelativeToScreen.x = (float)(mousePosition.x) / Screen.width;
			mousePositionRelativeToScreen.y = (float)(mousePosition.y) / Screen.height;

			if (mousePositionRelativeToScreen.x < xMinScrollValue)
			{
				MoveCameraLeft();
			}

			if (mousePositionRelativeToScreen.x > xMaxScrollValue)
			{
				MoveCameraRight();
			}

			if (mousePositionRelativeToScreen.y < yMinScrollValue)
			{
				MoveCameraBack();
			}

			if (mousePositionRelativeToScreen.y > yMaxScrollValue)
			{
				MoveCameraForward();
			}
		}

	}

	public void SetCameraUnderPlayerControl(bool isCameraUnderPlayerControlIn)
    {
		// Control type 0 lets the game take the camera over; any other type keeps it under player
		// control, whatever the caller asks for.
		if(uiManagerScript.gameOptionsScript.cameraControlType > 0)
        {
			isCameraUnderPlayerControl = true;
        }
        else
        {
			isCameraUnderPlayerControl = isCameraUnderPlayerControlIn;
		}
		
	}

	public void CheckCameraRelatedQualitySettings()
    {
		// The menu scenes are skipped; every other scene applies the saved scroll, filter, grain,
		// bloom, wall-vision and HBAO settings.
		if (uiManagerScript.sceneName != "HomeScene" && uiManagerScript.sceneName != "MainMenu")
		{
			CheckIfMouseScrollingIsDisabledInOptions();
			CheckStateOfOilCameraFilter();
			CheckStateOfFilmGrain();
			CheckBloomSetting();
			CheckWallVisionSetting();
			CheckHBAOSetting();
		}
	}

	public void GetCameraMoveSpeedMultiplier()
    {
		cameraMoveSpeedMultiplier = uiManagerScript.gameOptionsScript.cameraMoveSpeedMultiplier;
    }

	public void CheckStateOfOilCameraFilter()
    {
		Debug.Log("CameraControlScript.CheckStateOfOilCameraFilter. Filter Setting: " + uiManagerScript.gameOptionsScript.cameraFilterType);
		// Filter type 1 turns the oil-paint effect on; any other value starts the fade in
		// TurnOffOilPaintingFilter.
		if (uiManagerScript.gameOptionsScript.cameraFilterType == 1)
        {
			TurnOnOilPaintingFilter(); 
        }
        else
        {
			TurnOffOilPaintingFilter();
		}
	}

	public void CheckStateOfFilmGrain()
    {
		if (uiManagerScript.gameOptionsScript.filmGrainSetting == 0)
		{
			DisableFilmGrain();
		}
        else
        {
			EnableFilmGrain();
        }
    }

	public void CheckBloomSetting()
    {
		Debug.Log("CameraControlScript.CheckBloomSetting. Bloom active: " + uiManagerScript.gameOptionsScript.bloomActive);
		if (uiManagerScript.gameOptionsScript.bloomActive == true)
        {
			EnableBloom();
        }
        else
        {
			DisableBloom();
		}
    }

	public void CheckWallVisionSetting()
    {
		Debug.Log("CameraControlScript.CheckBloomSetting. Check wall vision: " + uiManagerScript.gameOptionsScript.wallVisionSetting);
		ToggleWallVisionState(uiManagerScript.gameOptionsScript.wallVisionSetting);
	}

	public void CheckHBAOSetting()
    {
		Debug.Log("CameraControlScript.CheckHBAOSetting. Check HBAO: " + uiManagerScript.gameOptionsScript.hbaoSetting);
		ToggleHBAOState(uiManagerScript.gameOptionsScript.hbaoSetting);
	}

	public void AddPlayerCharacterToSeeThrough(GameObject playerModel)
    {
		Renderer thisRenderer = playerModel.GetComponent<Renderer>();
		// Marks the model's renderer as a trigger object in the see-through system, so the walls
		// in front of it are handled by that system.
		seeThroughSystem.ColorizeTriggerObject(thisRenderer, 0);
    }

	public void RemovePlayerCharacterFromSeeThrough(GameObject playerModel)
    {
		Renderer thisRenderer = playerModel.GetComponent<Renderer>();
		seeThroughSystem.DecolorizeTriggerObject(thisRenderer);
    }

	public void ToggleWallVisionState(bool requestedStateIn)
    {
		Debug.Log("ToggleWallVisionState. Requested state in: " + requestedStateIn);
		// Turning the component off stops the see-through effect as a whole, not only for one
		// character.
		seeThroughSystem.enabled = requestedStateIn;
    }

	public void ToggleHBAOState(bool requestedStateIn)
    {
		Debug.Log("CameraControlScript.ToggleHBAOState. Requested state in: " + requestedStateIn);
		hbao.enabled = requestedStateIn;
	}

	/// <summary>
	/// Coroutine: shows the vintage and rewind TV filters for four seconds and then turns both off.
	/// Distortion is only logged, not changed.
	/// </summary>
	public IEnumerator HandleStartCombatFilters()
    {
		tvVintageFilter.enabled = true;
		tvRewindFiler.enabled = true;

		Debug.Log("CameraControlScript.HandleStartCombat. Distortion before increase is: " + tvDistortedFilter.Distortion);

		yield return new WaitForSeconds(4.0f);

		Debug.Log("CameraControlScript.HandleStartCombat. Distortion after increase is: " + tvDistortedFilter.Distortion);
		tvVintageFilter.enabled = false;
		tvRewindFiler.enabled = false;
	}

	/// <summary>
	/// Coroutine that eases the static CameraFilterPack_TV_Distorted.ChangeDistortion from one
	/// value to another over lerpDurationIn seconds, clamping the clock so the last frame writes
	/// exactly the target.
	/// </summary>
	IEnumerator LerpDistortion(float currentDistortionIn, float targetDistortionIn, float lerpDurationIn)
    {
		currentDistortionLerpTime = 0f;
		bool exitWhileLoop = false;
		float lerpDuration = lerpDurationIn;

		while (exitWhileLoop == false)
		{
			currentDistortionLerpTime += Time.deltaTime;
			if (currentDistortionLerpTime >= lerpDurationIn)
			{
				currentDistortionLerpTime = lerpDurationIn;
				exitWhileLoop = true;
			}

			float lerpPercent = currentDistortionLerpTime / lerpDurationIn;
			float requiredDistortion = Mathf.Lerp(currentDistortionIn, targetDistortionIn, lerpPercent);

			CameraFilterPack_TV_Distorted.ChangeDistortion = requiredDistortion;

			yield return new WaitForEndOfFrame();
		}
	}

    public void TurnOnOilPaintingFilter()
    {
		isReducingOilPaintingFilter = false;
		oilPaintingFilter.enabled = true;
		// The value is set both on this component and on the static ChangeValue, because
		// DecrementOilPaintingFilterTowardZero later reads and lowers the static value.
		oilPaintingFilter.Value = .55f;

		if (uiManagerScript != null && uiManagerScript.battleControlScript != null)
        {
			uiManagerScript.battleControlScript.oilPaintFilterActive = true;
		}

		CameraFilterPack_Pixelisation_OilPaintHQ.ChangeValue = .55f;
	}

	public void ImmediatelySwitchOffOilPaintingFilter()
    {
		Debug.Log("CameraControlScript.ImmediatelySwitchOffOilPaintingFilter. Method called.");
		oilPaintingFilter.enabled = false;
		oilPaintingFilter.Value = 0f;
		uiManagerScript.battleControlScript.oilPaintFilterActive = false;
	}

	public void TurnOffOilPaintingFilter()
    {
		// Reads the saved option directly, with 0 when no save key exists. The fade only starts if
		// the stored filter type is 0.
		int cameraFilterTypeFromSave = 0;
		if (ES2.Exists("Options/CameraFilterType"))
		{
			cameraFilterTypeFromSave = ES2.Load<int>("Options/CameraFilterType");
		}

		if (cameraFilterTypeFromSave == 0)
		{
			isReducingOilPaintingFilter = true;
		}
	}

	public void DecrementOilPaintingFilterTowardZero()
    {
		// The value is read before it is reduced, so the filter is only turned off on the frame
		// after it reaches zero or below. At speed 1 a value of 0.55 fades in about 0.55 seconds.
		float currentFilterValue = CameraFilterPack_Pixelisation_OilPaintHQ.ChangeValue;
		float requiredReduction = oilFilterFadeSpeed * Time.deltaTime;
		CameraFilterPack_Pixelisation_OilPaintHQ.ChangeValue -= requiredReduction;

		if(currentFilterValue <= 0)
        {
			isReducingOilPaintingFilter = false;
			oilPaintingFilter.enabled = false;
			uiManagerScript.battleControlScript.oilPaintFilterActive = false;
		}
	}

	public void DisableBloom()
    {
		cameraBloom.enabled = false;
    }

	public void EnableBloom()
    {
		cameraBloom.enabled = true;
	}

	public void DisableFilmGrain()
    {
		if(filmGrain != null)
        {
			filmGrain.enabled = false;
		}
    }

	public void EnableFilmGrain()
	{
		if (filmGrain != null)
		{
			filmGrain.enabled = true;
		}
	}

	public void MoveCameraForward()
    {
		// The check uses the full forward vector, but only its x and z affect the bounds test. The
		// y part is removed before moving, so the camera keeps its height while it pans.
		Vector3 cameraMoveVector = transform.forward;

		// Step size is moveSpeed × option multiplier × elevation multiplier × frame time; at 8, 1,
		// 1.3 and 0.016 s that is about 0.17 units.
		if (CheckIfCameraMovementIsInBounds(cameraMoveVector * moveSpeed * cameraMoveSpeedMultiplier * cameraMovementSpeedElevationMultiplier * Time.deltaTime))
		{
			cameraMoveVector.y = 0f;
			transform.position += cameraMoveVector * moveSpeed * cameraMoveSpeedMultiplier * cameraMovementSpeedElevationMultiplier * Time.deltaTime;
		}
	}

	public void MoveCameraBack()
    {
		Vector3 cameraMoveVector = -transform.forward;

		if (CheckIfCameraMovementIsInBounds(cameraMoveVector * moveSpeed * cameraMoveSpeedMultiplier * cameraMovementSpeedElevationMultiplier * Time.deltaTime))
		{
			cameraMoveVector.y = 0f;
			transform.position += cameraMoveVector * moveSpeed * cameraMoveSpeedMultiplier * cameraMovementSpeedElevationMultiplier * Time.deltaTime;
		}
	}

	public void MoveCameraRight()
    {
		Vector3 cameraMoveVector = transform.right;

		if (CheckIfCameraMovementIsInBounds(cameraMoveVector * moveSpeed * cameraMoveSpeedMultiplier * cameraMovementSpeedElevationMultiplier * Time.deltaTime))
		{
			cameraMoveVector.y = 0f;
			transform.position += cameraMoveVector * moveSpeed * cameraMoveSpeedMultiplier * cameraMovementSpeedElevationMultiplier * Time.deltaTime;
		}
	}

	public void MoveCameraLeft()
    {
		Vector3 cameraMoveVector = -transform.right;
		if (CheckIfCameraMovementIsInBounds(cameraMoveVector * moveSpeed * cameraMoveSpeedMultiplier * cameraMovementSpeedElevationMultiplier * Time.deltaTime))
		{
			cameraMoveVector.y = 0f;
			transform.position += cameraMoveVector * moveSpeed * cameraMoveSpeedMultiplier * cameraMovementSpeedElevationMultiplier * Time.deltaTime;
		}
	}

	public bool CheckIfCameraMovementIsInBounds(Vector3 cameraMoveVectorIn)
    {
		// Tests where the screen centre would end up, not where the camera is, so the view stays
		// over the map even though the tilted camera sits behind that point.
		Vector3 vecToCheck = screenCentrePosition + cameraMoveVectorIn;

		// The limits are strict on both sides. z must lie between zEndPhysicalPos and
		// zStartPhysicalPos because the map runs toward negative z.
		if (vecToCheck.z < zStartPhysicalPos && vecToCheck.z > zEndPhysicalPos && vecToCheck.x > xStartPhysicalPos && vecToCheck.x < xEndPhysicalPos)
		{
			return true;
		}
		return false;
	}

	public void SetupCameraElevationChange(int elevationChangeIn)
    {
		allowCameraChangeElevation = true;

		// The new height is cut down to a whole number. From y = 9 a zoom out asks for 12 and a
		// zoom in asks for 6; both are inside the 6 to 24 range, so both are allowed.
		int heightAfterElevationChangeIn = (int)(cameraTransform.position.y + elevationChangeIn);

		if (heightAfterElevationChangeIn > maxElevation || heightAfterElevationChangeIn < minElevation)
        {
			allowCameraChangeElevation = false;
		}

		// Changing height while rotating would lerp Euler angles against a moving yaw, so the
		// change is refused.
		if(rotateCamera == true)
        {
			allowCameraChangeElevation = false;
			Debug.Log("CameraControlScript.SetupCameraElevationChange. Camera is rotating, can't change elevation");
		}

		if (allowCameraChangeElevation == true && elevationBeingChanged == false)
		{
			StartCoroutine(AdjustCameraElevation(heightAfterElevationChangeIn));
		}
	}

	IEnumerator AdjustCameraElevation(int heightAfterElevationChangeIn)
    {
		elevationBeingChanged = true;

		Vector3 startPosition = cameraTransform.position;
		Vector3 finishPosition = new Vector3(cameraTransform.position.x, heightAfterElevationChangeIn, cameraTransform.position.z);
		Vector3 startRotation = cameraTransform.rotation.eulerAngles;
		Vector3 finishRotation = new Vector3(startRotation.x, startRotation.y, startRotation.z);

		// Maps the target height to a pitch index: 12 gives (12 - 6) / 3 = 2, which is 50 degrees.
		currentElevationPosition = (heightAfterElevationChangeIn - 6) / elevationStep;
		finishRotation.x = xRotByElevation[currentElevationPosition];

		bool desiredElevationReached = false;
		
		float lerpPercent = 0;
		while (desiredElevationReached == false)
		{
			// At speed 8 the move takes about 0.125 s. Vector3.Lerp clamps its factor at 1, so the
			// lerp lines after the final snap still leave the camera at the finish values.
			lerpPercent += fastElevationGainSpeed * Time.deltaTime;

			if (lerpPercent > 1)
			{
				cameraTransform.position = finishPosition;
				cameraTransform.eulerAngles = finishRotation;
				desiredElevationReached = true;
			}

			cameraTransform.position = Vector3.Lerp(startPosition, finishPosition, lerpPercent);
			cameraTransform.eulerAngles = Vector3.Lerp(startRotation, finishRotation, lerpPercent);

			yield return new WaitForEndOfFrame();
        }
		// The pan speed is updated only after the move ends, from the new level.
		SetCameraMoveSpeedBasedOnElevation();
		elevationBeingChanged = false;
	}

	public void SetCameraMoveSpeedBasedOnElevation()
    {
		// Level 0 moves at 1×, and each level adds 15 percent; level 6 moves at 1.9×.
		cameraMovementSpeedElevationMultiplier = 1 + (currentElevationPosition * 0.15f);
    }

	public void RotateCamera()
	{
		// Values between -1 and 1 count as done, so rounding leftovers never cause a turn. Each
		// call turns around the screen-centre point about the world up axis and counts the turned
		// degrees off targetAngle.
		if(targetAngle > 1)
        {
			transform.RotateAround(screenCentrePosition, Vector3.up, -rotationAmount * Time.deltaTime);

			targetAngle -= rotationAmount * Time.deltaTime;
			// Rotation ends once targetAngle is within 2 degrees of zero; the facing code is then
			// worked out from the real yaw.
			if (targetAngle < 2 && targetAngle > -2)
			{
				rotateCamera = false;
				cameraDirection = GetCameraDirection();
			}
		}
       else if (targetAngle < -1)
        {
			transform.RotateAround(screenCentrePosition, Vector3.up, rotationAmount * Time.deltaTime);

			targetAngle += rotationAmount * Time.deltaTime;
			if (targetAngle < 2 && targetAngle > -2)
			{
				rotateCamera = false;
				cameraDirection = GetCameraDirection();
			}
		}

		

    }

	public int GetCameraDirection()
    {
		float worldRot = gameObject.transform.eulerAngles.y;

		// Only the near-zero case snaps the yaw exactly to 0, which removes drift around the 0/360
		// wrap. The 90 and 180 cases keep their small error. Any yaw outside these windows, 270 or
		// a diagonal such as 45, returns 3.
		if(worldRot > 355f || worldRot < 5f)
        {
			Vector3 newEulerRotAngle = gameObject.transform.eulerAngles;
			newEulerRotAngle.y = 0;
			gameObject.transform.eulerAngles = newEulerRotAngle;
			return 0;
        }

		if(worldRot > 85f && worldRot < 95f)
        {
			return 1;
        }

		if (worldRot > 175f && worldRot < 185f)
		{
			return 2;
		}

		return 3;
    }


	/// <summary>
	/// Wraps the angle once into -360 to 360 and then clamps it to the given range.
	/// </summary>
	float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;

		return Mathf.Clamp(angle, min, max);
	}

	public void GetRequiredCameraPosition(float Xpos = -999, float yPos = -999, float zPos = -999)
	{
		Vector3 focusPosition = target.position;
		// -999 on Xpos is the sign that no explicit point was given, so the target's position is
		// used instead; yPos and zPos are only read when Xpos is set.
		if (Xpos != -999)
		{
			focusPosition = new Vector3(Xpos, yPos, zPos);
		}

		Ray rayOrigin = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
		RaycastHit hit;

		if (Physics.Raycast(rayOrigin, out hit, 100, mouseMapOnlyMask))
		{
			// Shifting the camera by the gap between the focus point and the current centre hit
			// puts the focus point at the centre of the view. Height is kept unless the focus call
			// resets it.
			Vector3 cameraCenterToCameraObjectDistance = focusPosition - hit.point;

			Vector3 requiredCameraPosition = cameraTransform.position + cameraCenterToCameraObjectDistance;
			requiredCameraPosition.y = cameraTransform.position.y;

			StartCoroutine(FocusCameraOnArea(requiredCameraPosition, elevationHasBeenIncreasedToShowRangedShot, 1.5f));

			// The flag is cleared once its value has been handed to the coroutine, so the drop
			// back to the default height happens once per raised shot.
			elevationHasBeenIncreasedToShowRangedShot = false;
		}
	}

	public void FollowTarget()
	{
		if (target != null)
		{
			Vector3 pos = thisCamera.WorldToViewportPoint(target.position);

			// Finds the world point at the centre of the view at the target's depth. The flattened
			// gap from that point to the target is how far the camera must slide to centre the
			// target.
			Vector3 centerWorldPoint = thisCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, pos.z));
			Vector3 cameraFocusVector = target.position - centerWorldPoint;
			cameraFocusVector.y = 0;
			Vector3 destination = transform.position + cameraFocusVector;
			// SmoothDamp keeps its velocity in the field, so following stays smooth across frames;
			// dampTime 0.15 means the camera reaches the target in roughly that time.
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}

	}

	public void PositionCamera(Vector3 posIn, Vector3 rotIn)
    {
		Debug.Log("CameraControlScript.PositionCamera. Method called. Pos is: " + posIn + " rotation: " + rotIn);
		cameraTransform.position = posIn;
		cameraTransform.rotation = Quaternion.Euler(rotIn);
	}

	/// <summary>
	/// Coroutine that lerps the camera to targetPosition at focusSpeedIn per second, so 1.5 takes
	/// about 0.67 s. When returning to the default height, y is forced to 9 and pitch eases to 45,
	/// the pitch xRotByElevation gives for height 9.
	/// </summary>
	public IEnumerator FocusCameraOnArea(Vector3 targetPosition, bool returnToDefaultElevation, float focusSpeedIn = 1.5f)
	{
		bool finished = false;
		Vector3 startPosition = cameraTransform.position;

		Vector3 currentRotation = cameraTransform.eulerAngles;
		Vector3 desiredRotation = currentRotation;
		desiredRotation.x = 45;

		if (returnToDefaultElevation == true)
        {
			targetPosition.y = 9f;
		}

		float pos = 0f;
		while (!finished)
		{
			pos += focusSpeedIn * Time.deltaTime;
			// Uses transform here and cameraTransform for the rotation; both point to the same
			// object after Awake.
			transform.position = Vector3.Lerp(startPosition, targetPosition, pos);

			if (returnToDefaultElevation == true)
			{
				cameraTransform.eulerAngles = Vector3.Lerp(currentRotation, desiredRotation, pos);
			}

            if (pos >= 1)
            {
				finished = true;
            }

			yield return new WaitForEndOfFrame();
		}
	}

	public void CheckIfCameraShouldBeReturnedToDefaultElevationRotation()
    {
		Debug.Log("CameraControlScript.CheckIfCameraShouldBeReturnedToDefaultElevationRotation. Method called");
		//9 is the default elevation

		int heightAfterElevationChangeIn = (int)(cameraTransform.position.y - 9);
		// Only a camera more than two whole units above height 9 is brought down. The offset is
		// negated so that, from y = 15, a change of -6 targets 9, which lies inside the allowed
		// range.
		if (heightAfterElevationChangeIn > 2)
		{
			heightAfterElevationChangeIn *= -1;
			SetupCameraElevationChange(heightAfterElevationChangeIn);
		}
	}

	public void CheckIfRangedAttackerAndDefenderWithinFieldOfView(CharacterMainScript characterAScriptIn, CharacterMainScript characterBScriptIn)
    {
		Vector3 characterAPos = characterAScriptIn.characterTransform.position;
		Vector3 characterBPos = characterBScriptIn.characterTransform.position;

		bool bothCharacterInFOV = CheckIfBothActingCharactersInFOV(characterAPos, characterBPos);
		bool bothCharacterInLOS = CheckIfCameraHasLOSToBothCharacters(characterAScriptIn, characterBScriptIn);

		// The camera only moves itself in control type 0; it does so when either character is off
		// screen or hidden from the camera.
		if (uiManagerScript.gameOptionsScript.cameraControlType == 0)
		{
			if (bothCharacterInFOV == false || bothCharacterInLOS == false)
			{
				blockCameraFollowing = true;
				StartCoroutine(HandlePositioningCameraToIncludeCharactersInFOV(characterAPos, characterBPos, characterAScriptIn, characterBScriptIn));
			}
        }
    }

	IEnumerator HandlePositioningCameraToIncludeCharactersInFOV(Vector3 characterAPosIn, Vector3 characterBPosIn, CharacterMainScript characterAScriptIn, CharacterMainScript characterBScriptIn)
    {
		Vector3 differenceBetweenCameraPosAndScreenCentre = cameraTransform.position - screenCentrePosition;
		Debug.Log("CameraControlScript.HandlePositioningCameraToIncludeCharactersInFOV. Camera Pos: " + cameraTransform.position + " screen centre pos: " + screenCentrePosition + " difference: " + differenceBetweenCameraPosAndScreenCentre);

		// Midpoint of the two characters at the camera's current height.
		Vector3 midPoint = new Vector3((characterAPosIn.x + characterBPosIn.x) / 2, cameraTransform.position.y, (characterAPosIn.z + characterBPosIn.z) / 2);
		Debug.Log("CameraControlScript.HandlePositioningCameraToIncludeCharactersInFOV. Mid point is: " + midPoint);
		// Adding the camera-to-centre offset places the camera so that the midpoint, not the
		// camera itself, sits under the screen centre.
		midPoint.x += differenceBetweenCameraPosAndScreenCentre.x;
		midPoint.z += differenceBetweenCameraPosAndScreenCentre.z;
		Debug.Log("CameraControlScript.HandlePositioningCameraToIncludeCharactersInFOV. Adjusted mid point is: " + midPoint);

		StartCoroutine(FocusCameraOnArea(midPoint, false, fastFocusSpeed));
		// Waits 1.4 times the move's length, 0.35 s at speed 4, so the 0.25 s focus has finished
		// before the view is checked again.
		yield return new WaitForSeconds((1 / fastFocusSpeed) * 1.4f);

		bool bothCharacterInFOV = CheckIfBothActingCharactersInFOV(characterAPosIn, characterBPosIn);
		bool bothCharacterInLOS = CheckIfCameraHasLOSToBothCharacters(characterAScriptIn, characterBScriptIn);
		if (bothCharacterInFOV == false || bothCharacterInLOS == false)
		{
			Debug.Log("CameraControlScript.HandlePositioningCameraToIncludeCharactersInFOV. Move to mid point complete. Both characters not in FOV. Increasing elevation. ");
			StartCoroutine(IncreaseCameraElevationUntilBothCharactersInFOV(characterAPosIn, characterBPosIn, characterAScriptIn, characterBScriptIn));
			elevationHasBeenIncreasedToShowRangedShot = true;
		}
	}

	IEnumerator IncreaseCameraElevationUntilBothCharactersInFOV(Vector3 characterAPosIn, Vector3 characterBPosIn, CharacterMainScript characterAScriptIn, CharacterMainScript characterBScriptIn)
	{
		Debug.Log("CameraControlScript.IncreaseCameraElevationUntilBothCharactersInFOV. Coroutine called.");

		bool exitWhileLoop = false;
		while (exitWhileLoop == false)
		{
			// Each pass of the outer loop raises the camera one step of 3 and pitches it to match,
			// then checks visibility again.
			int heightAfterElevationChangeIn = (int)(cameraTransform.position.y + elevationStep);

			Vector3 startPosition = cameraTransform.position;
			Vector3 finishPosition = new Vector3(cameraTransform.position.x, heightAfterElevationChangeIn, cameraTransform.position.z);
			Vector3 startRotation = cameraTransform.rotation.eulerAngles;
			Vector3 finishRotation = new Vector3(startRotation.x, startRotation.y, startRotation.z);

			// The index is capped at the last level. When it reaches that level the loop ends
			// without moving, so from y = 21 the next target of 24 gives index 6 and the camera
			// stays at 21.
			int rotationByElevationPos = Mathf.Min((heightAfterElevationChangeIn - 6) / elevationStep, numberOfElevationLevels - 1);
			Debug.Log("CameraControlScript.IncreaseCameraElevationUntilBothCharactersInFOV. Current height: " + cameraTransform.position.y + "Height after move: " + heightAfterElevationChangeIn + " rotation by elevation pos: " + rotationByElevationPos + " desired rot: " + xRotByElevation[rotationByElevationPos] + " start pos: " + startPosition + " / end pos: " + finishPosition);

			finishRotation.x = xRotByElevation[rotationByElevationPos];

			bool desiredElevationReached = false;
			float lerpPercent = 0;

			if (rotationByElevationPos >= numberOfElevationLevels - 1)
            {
				Debug.Log("CameraControlScript.IncreaseCameraElevation. elevation pos: " + rotationByElevationPos + " is the final position. Stopping elevation change.");
				desiredElevationReached = true;
				exitWhileLoop = true;
			}
			while (desiredElevationReached == false)
			{
				lerpPercent += fastElevationGainSpeed * Time.deltaTime;

				// At the end of each step the camera is snapped to its finish and both characters
				// are tested; the outer loop stops once both are on screen and visible, or once
				// the height passes maxElevation.
				if (lerpPercent > 1)
				{
					cameraTransform.position = finishPosition;
					cameraTransform.eulerAngles = finishRotation;
					desiredElevationReached = true;
					lerpPercent = 1;

					bool bothCharacterInFOV = CheckIfBothActingCharactersInFOV(characterAPosIn, characterBPosIn);
					bool bothCharacterInLOS = CheckIfCameraHasLOSToBothCharacters(characterAScriptIn, characterBScriptIn);
					Debug.Log("CameraControlScript.IncreaseCameraElevationUntilBothCharactersInFOV. New elevation reached. Both characters in FOV: " + bothCharacterInFOV + "both chars in LOS: " + bothCharacterInLOS);

					if (bothCharacterInFOV == true && bothCharacterInLOS == true)
					{
						Debug.Log("CameraControlScript.IncreaseCameraElevationUntilBothCharactersInFOV. Exiting because both in FOV & LOS");
						exitWhileLoop = true;
					}

					if (heightAfterElevationChangeIn > maxElevation)
					{
						Debug.Log("CameraControlScript.IncreaseCameraElevationUntilBothCharactersInFOV. Exiting inner while because reached last height after elevation. Height: " + heightAfterElevationChangeIn);
						exitWhileLoop = true;
					}


				}

				cameraTransform.position = Vector3.Lerp(startPosition, finishPosition, lerpPercent);
				cameraTransform.eulerAngles = Vector3.Lerp(startRotation, finishRotation, lerpPercent);

				yield return new WaitForEndOfFrame();
			}

			Debug.Log("CameraControlScript.IncreaseCameraElevationUntilBothCharactersInFOV. Inner while loop complete");
			yield return new WaitForEndOfFrame();
		}

	}

	public bool CheckIfCameraHasLOSToBothCharacters(CharacterMainScript characterAScriptIn, CharacterMainScript characterBScriptIn)
	{
		bool characterAHasLOS = false;
		bool characterBHasLOS = false;
		RaycastHit characterAHit;
		// The ray is cast from the camera toward the body target, up to 50 units and against every
		// layer. It counts as line of sight only when the first thing hit is tagged "Character",
		// so any character in the way also counts.
		if (Physics.Raycast(cameraTransform.position, characterAScriptIn.bodyTargetTransform.position - transform.position, out characterAHit, 50))
		{
			if (characterAHit.transform.tag == "Character")
			{
				characterAHasLOS = true;
			}
		}

		RaycastHit characterBHit;
		if (Physics.Raycast(cameraTransform.position, characterBScriptIn.bodyTargetTransform.position - transform.position, out characterBHit, 50))
		{
			if (characterBHit.transform.tag == "Character")
			{
				characterBHasLOS = true;
				if (GameOptionsScript.playerLogEnabled == true)
				{
					Debug.Log("CameraControlScript.CheckIfCameraHasLOSToBothCharacters. Character B has LOS.");
				}
			}
			else if (GameOptionsScript.playerLogEnabled == true)
			{
				Debug.Log("CameraControlScript.CheckIfCameraHasLOSToBothCharacters. Character B has NO LOS.");
			}
		}

		if (characterAHasLOS == true && characterBHasLOS == true)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Both characters must pass CheckIfCharacterWithinFieldOfView; if either fails, the result is
	/// false.
	/// </summary>
	public bool CheckIfBothActingCharactersInFOV(Vector3 characterAPosIn, Vector3 characterBPosIn)
    {
		bool bothCharactersInFOV = true;

		bool characterAInFOV = CheckIfCharacterWithinFieldOfView(characterAPosIn);
		bool characterBInFOV = CheckIfCharacterWithinFieldOfView(characterBPosIn);

		if (characterAInFOV == false || characterBInFOV == false)
		{
			bothCharactersInFOV = false;
		}

		return bothCharactersInFOV;
	}

	public bool CheckIfCharacterWithinFieldOfView(Vector3 characterPosIn)
	{
		Vector3 characterScreenSpacePosition = thisCamera.WorldToViewportPoint(characterPosIn);

		bool characterWithinFieldOfView = true;
		// A character counts as visible only inside the middle 84 percent of the view on each
		// axis, which leaves an 8 percent margin at every edge.
		if (characterScreenSpacePosition.x < 0.08f || characterScreenSpacePosition.x > 0.92f)
		{
			characterWithinFieldOfView = false;
		}
		if (characterScreenSpacePosition.y < 0.08f || characterScreenSpacePosition.y > 0.92f)
		{
			characterWithinFieldOfView = false;
		}

		// A negative viewport z means the point is behind the camera, where its x and y values
		// mean nothing.
		if (characterScreenSpacePosition.z < 0)
		{
			characterWithinFieldOfView = false;
		}

		return characterWithinFieldOfView;
	}

	public IEnumerator Shake(float delayIn, float durationIn, float magnitudeIn)
	{
		yield return new WaitForSeconds(delayIn);
		float duration = durationIn;
		float magnitude = magnitudeIn;
		float elapsed = 0f;
		// The start position is taken after the delay, so the camera returns to wherever it was
		// when shaking began.
		Vector3 originalCamPos = cameraTransform.position;

		while (elapsed < duration)
		{

			elapsed += Time.deltaTime;
			float percentComplete = elapsed / duration;
			// The damper stays at 1 for the first 75 percent of the shake, then falls to 0 in a
			// straight line. At 87.5 percent, 4 × 0.875 - 3 = 0.5, so the offset is halved.
			float damper = 1f - Mathf.Clamp(4f * percentComplete - 3f, 0f, 1f);

			// A random offset from -1 to 1 on x and z only; height never shakes.
			float x = Random.value * 2f - 1f;
			float z = Random.value * 2f - 1f;
			x *= magnitude * damper;
			z *= magnitude * damper;

			Camera.main.transform.position = new Vector3(originalCamPos.x + x, originalCamPos.y, originalCamPos.z + z);

			yield return null;

		}

		Camera.main.transform.position = originalCamPos;
	}

	/// <summary>
	/// Coroutine that zooms the field of view from 60 down to 50 over 0.25 s and then back to 60
	/// over another 0.25 s. The clock is clamped so each half ends exactly on its target.
	/// </summary>
	public IEnumerator HandleFOVSwoop()
	{
		float currentFOVSwoopTime = 0f;
		bool fovSwoopInComplete = false;
		float fovSwoopDuration = 0.25f;

		while (fovSwoopInComplete == false)
		{
			currentFOVSwoopTime += Time.deltaTime;
			if (currentFOVSwoopTime >= fovSwoopDuration)
			{
				currentFOVSwoopTime = fovSwoopDuration;
				fovSwoopInComplete = true;
			}

			float lerpPercent = currentFOVSwoopTime / fovSwoopDuration;
			float requiredFOV = Mathf.Lerp(60, 50, lerpPercent);

			thisCamera.fieldOfView = requiredFOV;

			yield return new WaitForEndOfFrame();
		}


		currentFOVSwoopTime = 0f;
		bool fovSwoopOutComplete = false;

		while (fovSwoopOutComplete == false)
		{
			currentFOVSwoopTime += Time.deltaTime;
			if (currentFOVSwoopTime >= fovSwoopDuration)
			{
				currentFOVSwoopTime = fovSwoopDuration;
				fovSwoopOutComplete = true;
			}

			float lerpPercent = currentFOVSwoopTime / fovSwoopDuration;
			float requiredFOV = Mathf.Lerp(50, 60, lerpPercent);

			thisCamera.fieldOfView = requiredFOV;

			yield return new WaitForEndOfFrame();
		}
	}

	public void CalculateMapBoundaries()
    {
		//find the map so we can determine how large the map is
		mouseMap = GameObject.FindGameObjectWithTag("MouseMap");
		mouseMapScript = mouseMap.GetComponent<MouseMapScript>();

		// The map extends +x and -z from its start corner: with zStartPhysicalPos 1, 20 rows and a
		// tile size of 1, zEndPhysicalPos becomes -19.
		xEndPhysicalPos = xStartPhysicalPos + (mouseMapScript.mapXSize * mouseMapScript.tileSize);
		zEndPhysicalPos = zStartPhysicalPos - (mouseMapScript.mapZSize * mouseMapScript.tileSize);

		Debug.Log("CameraControlScript.CalculateMapBoundaries. x end: " + xEndPhysicalPos + " z end: " + zEndPhysicalPos);
	}

	public void ToggleColourCorrection()
    {
        // Flips the colour-correction effect and shows a notification saying which way it went.
        if (colourCorrectionCurvesScript.enabled == true)
        {
			colourCorrectionCurvesScript.enabled = false;
			uiManagerScript.notificationManager.InstantiateCombatNotification("Disabled color correction");
		}
		else
        {
			colourCorrectionCurvesScript.enabled = true;
			uiManagerScript.notificationManager.InstantiateCombatNotification("Enabled color correction");
		}
    }

	public void ToggleBrightnessSaturation()
	{
		if (brightnessContrastScript.enabled == true)
		{
			brightnessContrastScript.enabled = false;
			uiManagerScript.notificationManager.InstantiateCombatNotification("Disabled brightness correction");
		}
		else
		{
			brightnessContrastScript.enabled = true;
			uiManagerScript.notificationManager.InstantiateCombatNotification("Enabled brightness correction");
		}
	}
}
