/*
 * Spins a light rig every frame and, once at start, picks which lights to show from the saved
 * lighting quality and the scene's current part of the day. At night, quality 0 shows the spot
 * lights, quality 1 the point lights and any higher value none; outside night every light keeps
 * whatever enabled state it already had.
 */
using UnityEngine;

public class RotatingPoliceSpotsScript : MonoBehaviour {

    //Controls lights 

    public Transform rotatingGameobject;
    public Light blueSpotLight;
    public Light redSpotLight;
    public Light bluePoint;
    public Light redPoint;

    public int qualityLevel;
    public TimeOfDayWeatherScript timeOfDayWeatherScript;

    // Use this for initialization
    void Start () {
        HandleLightSettings();
    }
	
	// Update is called once per frame
	void Update () {
        // Scaling by deltaTime makes the spin 400 degrees per second around the object's local up
        // axis, at any frame rate.
        rotatingGameobject.Rotate(Vector3.up * Time.deltaTime * 400f);
    }

    public void HandleLightSettings()
    {
        // This local hides the qualityLevel field, which this method never writes; a missing save
        // key falls back to 0, the spot-light setting.
        int qualityLevel = 0;
        if (ES2.Exists("lightingQuality"))
        {
            qualityLevel = ES2.Load<int>("lightingQuality");
        }
        else
        {
            qualityLevel = 0;
        }

        // Needs an object with this tag in the scene, looked up again on every call.
        timeOfDayWeatherScript = GameObject.FindGameObjectWithTag("TimeOfDayWeatherObject").GetComponent<TimeOfDayWeatherScript>();
        Debug.Log("RotatingPoliceSpotsScript.Start. Time of day cycle: " + timeOfDayWeatherScript.partOfDayCyle + " Night int is: " + 1);

        if (timeOfDayWeatherScript.partOfDayCyle == (int)Enums.PartsOfDayCycle.Night)
        {
            if (qualityLevel == 0)
            {
                redSpotLight.enabled = true;
                blueSpotLight.enabled = true;
                bluePoint.enabled = false;
                redPoint.enabled = false;
            }
            else if (qualityLevel == 1)
            {
                redSpotLight.enabled = false;
                blueSpotLight.enabled = false;
                bluePoint.enabled = true;
                redPoint.enabled = true;
            }
            else
            {
                redSpotLight.enabled = false;
                blueSpotLight.enabled = false;
                bluePoint.enabled = false;
                redPoint.enabled = false;
            }
        }
    }
}
