/*
 * Drives a battle level's sky, sun and ambient light, artificial lights, fog, rain and lightning
 * from the battle controller's time, weather and rain values and from the player's graphics
 * options. SetupTimeAndWeather has to run first: it caches battleControlScript, which nearly every
 * other method reads through, and loads the quality options. SetupLightingAndWeather then runs
 * once with isRefreshIn false to find tagged lights, lens flares, probes and the camera's rain
 * objects. Later refresh passes reuse those cached lists and only reapply settings. Thunderstorm
 * weather (condition 3) starts a lightning coroutine chain that reschedules itself after every
 * flash.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeOfDayWeatherScript : MonoBehaviour 
{
	public CameraControlScript mainCameraScript;

	public GameObject rainParticleParent;
	/// <summary>
	/// Taken from the main camera's script each time FindAndConfigureRainParticlePrefab runs, not
	/// set up in the scene.
	/// </summary>
	public ParticlePlayground.PlaygroundParticlesC rainParticleSystemScript;
	public BattleControlScript battleControlScript;
	public ParticleSystem fogParticles;

	public RainGroundSplashParticleScript rainGroundSplashParticleScript;

	public ParticleSystem dayRainGroundSplashParticles;
	public ParticleSystem nightRainGroundSplashParticles;

	public Light sun;
	public Light lightningLightSource;

	/// <summary>
	/// Filled only by a non-refresh EnableArtificialLighting call; refresh passes and
	/// HandleSpotLightQualitySettings iterate these cached lists.
	/// </summary>
	public List <Light> spotLightList;
	public List <Light> pointLightList;
	/// <summary>
	/// Filled by tag on a non-refresh HandleLensFlares call and reused on refresh.
	/// </summary>
	public GameObject [] lensFlareArray;
	public ReflectionProbe [] levelReflectionProbes;


	/// <summary>
	/// Value 2 turns off the sun and fog particles, adds 0.25 to ambient intensity and suppresses
	/// light shafts; any value above 0 keeps artificial lights and lens flares off.
	/// </summary>
	public int lightingQualitySetting;

	public Color32 dayLightColour;
	public Color32 morningLightColour;
	public Color32 overcastLightColour;
	public Color32 nightLightColour;

	/// <summary>
	/// Set only when SetupLightingAndWeather adds rain to an exterior level; RefreshQualitySettings
	/// rebuilds rain only while this is above 0, and SetRainAudio picks its clip from it.
	/// </summary>
	public int rainIntensity;

	public AudioClip RainSoundLight;
	public AudioClip RainSoundMedium;
	public AudioClip RainSoundHeavy;

	public AudioSource audioSourceRainLight;
	public AudioSource audioSourceRainMedium;
	public AudioSource audioSourceRainHeavy;

	float timeUntilNextLightningFlash;
	/// <summary>
	/// Shared by every HandleLightningLightLevel coroutine, and each new fade resets it to 0. Fades
	/// must not overlap, and each wait in HandleLightning is at least as long as the fade started
	/// before it.
	/// </summary>
	float currentLightningLightChangeTime;

	public AudioSource lightningAudioSource;

	/// <summary>
	/// Holds the 0 or 1 from GetCurrentDayCycle; most lighting, lens flare, light shaft and splash
	/// decisions compare it against Enums.PartsOfDayCycle.
	/// </summary>
	public int partOfDayCyle;
	public bool isIncreasingLightningLevel;
	public bool isDecreasingLightningLevel;
	/// <summary>
	/// False while waiting for a flash; it becomes true only after a full flash sequence, and
	/// DetermineTimeUntilNextFlash halves the next wait when it stays false.
	/// </summary>
	public bool hasPlayedLightning;
	/// <summary>
	/// True only during the audio-and-light sequence; CheckIfLightningNeedsToBeDisabled reads it.
	/// </summary>
	public bool isPlayingLighting;

	int peakDaytimeLightHour = 14;
	float peakDaytimeDirectionalLight = 0.95f;
	float peakDaytimeAmbientLight = 0.4f;
	/// <summary>
	/// Subtracted from the daytime sun intensity when the weather condition is above 0, e.g. 0.95 -
	/// 0.1 = 0.85.
	/// </summary>
	float overcastDirectionalLightPenalty = 0.1f;
	float nightTimeDirectionLightIntensity = 0.55f;
	float nightTimeAmbientLightIntensity = 0.4f;

	public bool reflectionProbeSetting = true;
	public bool fogSetting = true;
	public int sunShadowType = 2;
	public int spotShadowType = 2;
	public bool showVolumetricLights = true;
	/// <summary>
	/// Cap on the rain level used for particle counts; overwritten from the game options by
	/// GetQualitySettings.
	/// </summary>
	public int maxRainIntensity = 3;

	/// <summary>
	/// Rain particle count is this times (1 + level), so level 1 gives 800 and level 3 gives 1600.
	/// </summary>
	int rainParticlesPerRainLevelIntensity = 400;
	/// <summary>
	/// Integer bounds for Random.Range, so waits between flashes are whole seconds from 30 to 89
	/// before any halving.
	/// </summary>
	int minimumTimeUntilNextLightningFlash = 30;
	int maximumTimeUntilNextLightningFlash = 90;
	float timeToMaxLightningLightLevel = 2f;

	public AudioSource rainAudioSource
	{ get; private set; }

	void Start()
	{		
	}

	void Update()
	{
	}

	public void SetupTimeAndWeather()
	{
		// Must be set before GetQualitySettings below, which reads the options through this
		// reference.
		battleControlScript = GameObject.FindGameObjectWithTag ("BattleControlObject").GetComponent<BattleControlScript>();
		float sfxVolumeTemp = GameOptionsScript.sfxVolume;

		audioSourceRainLight.volume = sfxVolumeTemp;
		audioSourceRainMedium.volume = sfxVolumeTemp;
		audioSourceRainHeavy.volume = sfxVolumeTemp;
		// Lightning plays 0.05 above the effects volume, e.g. 0.8 gives 0.85; UpdateAudioVolume
		// later sets it to the plain effects volume.
		lightningAudioSource.volume = sfxVolumeTemp + 0.05f;

		GetQualitySettings ();
		// Probes are captured once here; HandleReflectionProbes only toggles this array, so probes
		// found later are not affected.
		FindReflectionProbes ();
	}

	/// <summary>
	/// Called when options change mid-game. It re-reads the options, reapplies shadows, shafts, fog
	/// and probes, and rebuilds rain if the level has any. With updateLightingIn true it also
	/// reruns the refresh lighting pass using the cached light lists.
	/// </summary>
	public void RefreshQualitySettings (bool updateLightingIn)
	{
		Debug.Log ("RefreshQualitySettings.Method called");

		//Get settings form game options script.
		GetQualitySettings ();

		//Update scene, setting is changed in game when paused.
		HandleSpotLightQualitySettings ();
		HandleFogSettings ();
		HandleReflectionProbes ();

		//Handle rain particles and ground splash particles.
		if (rainIntensity > 0) 
		{
			// Ground splashes are skipped indoors, matching the interior check made when rain was
			// first set up.
			FindAndConfigureRainParticlePrefab (rainIntensity);

			if (!battleControlScript.isInteriorLevel) 
			{
				HandleRainGroundSplashParticles ();
			}
		}

		if (updateLightingIn) 
		{
			Debug.Log ("TimeOfDayWeatherScript.RefreshQualitySettings. Method called. " + updateLightingIn);

			// Passing true selects the refresh branch, so no tag searches or skybox and probe
			// re-bakes happen.
			SetupLightingAndWeather (battleControlScript.timeInHours, battleControlScript.weatherCondition, battleControlScript.rainIntensity, true, battleControlScript.isInteriorLevel);
		}
	}

	public void GetQualitySettings()
	{
		// Every option is read through the UI manager's options component, so uiManagerScript and
		// gameOptionsScript must already exist.
		reflectionProbeSetting = battleControlScript.uiManagerScript.gameOptionsScript.reflections;
		fogSetting = battleControlScript.uiManagerScript.gameOptionsScript.fog;
		sunShadowType = battleControlScript.uiManagerScript.gameOptionsScript.sunShadowTypeInt;
		spotShadowType = battleControlScript.uiManagerScript.gameOptionsScript.spotShadowTypeInt;
		showVolumetricLights = battleControlScript.uiManagerScript.gameOptionsScript.volumetricSpots;
		maxRainIntensity = battleControlScript.uiManagerScript.gameOptionsScript.maxRainIntensityInt;
		lightingQualitySetting = battleControlScript.uiManagerScript.gameOptionsScript.lightingQuality;
		Debug.Log ("TimeOfDayWeatherManager.GetQualitySettings. Sun shadow: " + sunShadowType + " spot shadow type: " + spotShadowType + " volumetric: " + showVolumetricLights);
	}

	public void FindReflectionProbes()
	{
		levelReflectionProbes = FindObjectsOfType<ReflectionProbe> ();
	}

	public void HandleReflectionProbes()
	{
		// Every cached probe is switched to match the reflections option; an empty array does
		// nothing.
		if (reflectionProbeSetting) 
		{
			for (int i = 0; i < levelReflectionProbes.Length; i++) 
			{
				levelReflectionProbes [i].enabled = true;
			}
		}
		else 
		{
			for (int i = 0; i < levelReflectionProbes.Length; i++) 
			{
				levelReflectionProbes[i].enabled = false;
			}
		}
	}

	public void HandleFogSettings()
	{
		Debug.Log ("TimeOfDayWeatherScript.HandleFogSettings. Method called.");

		if (fogSetting) 
		{
			// Only emission is toggled here; the fog box position and size are set by HandleFog.
			fogParticles.enableEmission = true;
			Debug.Log ("TimeOfDayWeatherScript.HandleFogSettings. Fog enabled");
		}
		else 
		{
			fogParticles.enableEmission = false;
			Debug.Log ("TimeOfDayWeatherScript.HandleFogSettings. Fog disabled");
		}
	}

	public void HandleSpotLightQualitySettings()
	{
		Debug.Log ("TimeOfDayWeatherScript.HandleSpotLightQualitySettings. Sun spot type: " + sunShadowType + " spot shadow type: " + spotShadowType + " number of spots: " + spotLightList.Count + " volumetric: " + showVolumetricLights);

		// The sun takes the sun option while spot lights take the spot option; point lights keep
		// their own shadow settings.
		ModifyLightShadowType (sun, sunShadowType);

		for (int i = 0; i < spotLightList.Count; i++) 
		{
			ModifyLightShadowType (spotLightList[i], spotShadowType);
			HandleVolumetricSpots (spotLightList [i]);
		}
	}

	/// <summary>
	/// Maps 0 to no shadows and 1 to hard shadows; every other value, including negatives, gives
	/// soft shadows (e.g. 2 or -1 gives Soft).
	/// </summary>
	public void ModifyLightShadowType(Light lightToModIn, int shadowTypeIn)
	{
		if (shadowTypeIn == 0) 
		{
			lightToModIn.shadows = LightShadows.None; 
		}
		else if (shadowTypeIn == 1) 
		{
			lightToModIn.shadows = LightShadows.Hard;
		}
		else
			lightToModIn.shadows = LightShadows.Soft;
	}

	public void HandleVolumetricSpots(Light lightToModify)
	{
		// Only lights with a LightShafts component are changed; others are skipped.
		LightShafts lightShaftsComponent = lightToModify.GetComponent<LightShafts> ();

		if (lightShaftsComponent != null) 
		{
			if (showVolumetricLights) 
			{
				// Shafts stay on only when the option is enabled, it is night and lighting quality
				// is not 2; day or quality 2 turns them off.
				if (partOfDayCyle == (int)Enums.PartsOfDayCycle.Night && lightingQualitySetting != 2) //Night time
				{
					lightShaftsComponent.enabled = true;
				} 
				else 
				{
					lightShaftsComponent.enabled = false;
				}
			} 
			else 
			{
				lightShaftsComponent.enabled = false;
			}
		}
	}

	//USED ON LEVEL SETUP.
	public void SetupLightingAndWeather(int timeInHoursIn, int weatherConditionIn, int rainLevelIn, bool isRefreshIn, bool isInteriorLevelIn)
	{
		Debug.LogWarning ("TimeOfDayWeatherScript.SetupLightingAndWeather. Method called. IS Refresh: " + isRefreshIn + "Time: " + timeInHoursIn + " weather condition " + weatherConditionIn + " rain level: " + rainLevelIn);

		//Development mode.
		rainLevelIn = 1;

		// Stored before any other step because nearly every call below reads partOfDayCyle.
		partOfDayCyle = GetCurrentDayCycle (timeInHoursIn);

		if (!isRefreshIn) 
		{
			// The camera is found only on the first pass; rain setup on later refreshes reads this
			// cached reference.
			mainCameraScript = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<CameraControlScript> ();
			SetSkybox (partOfDayCyle, weatherConditionIn);
			SetMainLightIntensityAndColour (timeInHoursIn, partOfDayCyle , weatherConditionIn, isRefreshIn);

			// Both branches enable artificial lighting; the condition only decides whether night
			// particles start.
			if (partOfDayCyle == (int)Enums.PartsOfDayCycle.Night || battleControlScript.isInteriorLevel) //Night. Turn on artifical lighting.
			{
				EnableArtificialLighting (isRefreshIn);
				EnableNightParticles ();
			}
			else 
			{
				EnableArtificialLighting (isRefreshIn);
			}


			HandleLensFlares (isRefreshIn);

			// Baked after lights are set so the probes capture the lighting just applied.
			FindAndBakeAllReflectionProbes ();

			if (rainLevelIn > 0 && !battleControlScript.isInteriorLevel) 
			{
				rainIntensity = rainLevelIn;

				if (weatherConditionIn == 3 && !battleControlScript.isInteriorLevel) 
				{
					DetermineTimeUntilNextFlash (true);

					HandleFog (false); //Rain and thunder, take off fog in development.
				}

				FindAndConfigureRainParticlePrefab (rainLevelIn);

				if (!battleControlScript.isInteriorLevel) 
				{
					HandleRainGroundSplashParticles ();

					// Overrides the fog enabled by SetMainLightIntensityAndColour: fog stays only
					// when the option is on and the weather is not 3.
					HandleFog (fogSetting && weatherConditionIn != 3);
				}
			}
				
			Debug.Log ("TimeOfDayWeatherScript.SetupLighting. Skyboxnull");
		}
		else
		{
			SetMainLightIntensityAndColour (timeInHoursIn, partOfDayCyle , weatherConditionIn, isRefreshIn);
			EnableArtificialLighting (isRefreshIn);
			if (partOfDayCyle == (int)Enums.PartsOfDayCycle.Night || battleControlScript.isInteriorLevel) //Night. Turn on artifical lighting.
			{
				EnableNightParticles ();
			}
		}
	}

	public int GetCurrentDayCycle(int timeInHoursIn)
	{
		if (GameOptionsScript.playerLogEnabled) {
			Debug.Log ("TimeOfDayWeatherScript.GetCurrentDayCycle. Method called: Hours in: " + timeInHoursIn);
		}

		// Hours 8 to 19 give 0 and all others give 1, e.g. 8 gives 0, 20 gives 1 and 7 gives 1;
		// values outside 0 to 23 also give 1.
		if (timeInHoursIn >= 8 && timeInHoursIn < 20) 
		{
			return 0; //Daycycle
		}
		else 
			return 1;
	}

	public void SetSkybox(int partOfDayCycleIn, int weatherConditionIn)
	{
		Debug.Log ("TimeOfDayWeatherManagerScript.SetSkyBox. Method called. Part of day cycle is: " + partOfDayCycleIn);

		// Only the part of the day picks the skybox; weatherConditionIn is not used here.
		if (partOfDayCycleIn == (int)Enums.PartsOfDayCycle.Day) //Morning, day.
		{
			Debug.Log ("TimeOfDayWeatherManagerScript.SetSkyBox. Day");
			RenderSettings.skybox = Resources.Load<Material> ("Skyboxes/Sunny2/Day Sun High Clear");
		}
		else //Night 
		{
			Debug.Log ("TimeOfDayWeatherManagerScript.SetSkyBox. Night");

			RenderSettings.skybox = Resources.Load<Material> ("Skyboxes/NightMoon/AS-NightMoon");
		}
	}

	/// <summary>
	/// The first pass sets colour and intensity only on exterior levels, so interiors keep the
	/// scene's own sun colour. Both passes then apply the lighting quality override to ambient
	/// intensity, and the method ends by centring and enabling fog.
	/// </summary>
	public void SetMainLightIntensityAndColour(int timeInHoursIn, int partOfDayCycleIn, int weatherConditionIn, bool isRefreshIn)
	{
		Debug.Log ("TimeOfDayWeatherScript.SetMainLightIntensityAndColour. Method called. Light setting: " + lightingQualitySetting + " is refresh: " + isRefreshIn);

		if (!isRefreshIn) 
		{
			if (!battleControlScript.isInteriorLevel) {
				if (partOfDayCyle == (int)Enums.PartsOfDayCycle.Night) //Night time
				{
					sun.intensity = nightTimeDirectionLightIntensity;
					RenderSettings.ambientIntensity = nightTimeAmbientLightIntensity;

					sun.color = nightLightColour;
					RenderSettings.ambientLight = nightLightColour;
				} 
				else //Day time
				{
					float directionalLightIntensity = peakDaytimeDirectionalLight;
					float ambientLightIntensity = peakDaytimeAmbientLight;

					// Any non-zero weather uses the overcast colour and the reduced intensity,
					// e.g. 0.85 with 0.4 ambient.
					if (weatherConditionIn > 0) 
					{
						directionalLightIntensity = directionalLightIntensity - overcastDirectionalLightPenalty;

						sun.color = overcastLightColour;
						RenderSettings.ambientLight = overcastLightColour;
					} 
					else if (partOfDayCycleIn == (int)Enums.PartsOfDayCycle.Day) 
					{
						sun.color = dayLightColour;
						RenderSettings.ambientLight = dayLightColour;
					} 
					else 
					{
						sun.color = morningLightColour;
						RenderSettings.ambientLight = morningLightColour;
					}

					sun.intensity = directionalLightIntensity;
					RenderSettings.ambientIntensity = ambientLightIntensity;
				}
			}

			// Runs after the colour block and replaces the ambient intensity it set, e.g. quality
			// 2 at night gives 0.4 + 0.25 = 0.65.
			if (lightingQualitySetting == 2) 
			{
				sun.enabled = false;
				fogParticles.Stop ();

				if (partOfDayCyle == (int)Enums.PartsOfDayCycle.Night) 
				{
					RenderSettings.ambientIntensity = nightTimeAmbientLightIntensity + 0.25f;
				} 
				else 
				{
					RenderSettings.ambientIntensity = peakDaytimeAmbientLight + 0.25f;
				}
			} 
			else 
			{
				sun.enabled = true;

				if (partOfDayCyle == (int)Enums.PartsOfDayCycle.Night) 
				{
					RenderSettings.ambientIntensity = nightTimeAmbientLightIntensity;
				} 
				else 
				{
					RenderSettings.ambientIntensity = peakDaytimeAmbientLight;
				}
			}
		} 
		else 
		{
			//Refresh

			if (lightingQualitySetting == 2) 
			{
				sun.enabled = false;
				fogParticles.Stop ();

				if (partOfDayCyle == (int)Enums.PartsOfDayCycle.Night) 
				{
					RenderSettings.ambientIntensity = nightTimeAmbientLightIntensity + 0.25f;
				} 
				else 
				{
					RenderSettings.ambientIntensity = peakDaytimeAmbientLight + 0.25f;
				}
			} 
			else 
			{
				sun.enabled = true;

				if (partOfDayCyle == (int)Enums.PartsOfDayCycle.Night) 
				{
					RenderSettings.ambientIntensity = nightTimeAmbientLightIntensity;
				} 
				else 
				{
					RenderSettings.ambientIntensity = peakDaytimeAmbientLight;
				}
			}
		}

		// Re-centres and resizes the fog box and turns emission on; callers after this may turn
		// emission off again.
		HandleFog (true);
	}

	public void HandleLensFlares(bool isRefreshIn)
	{
		// Flares show only at night or indoors and only at lighting quality 0; any higher quality
		// hides them.
		bool enableLensFlares = false;

		//Night
		if (partOfDayCyle == (int)Enums.PartsOfDayCycle.Night || battleControlScript.isInteriorLevel) 
		{
			enableLensFlares = true;
			Debug.Log ("TimeOfDayWeatherScript.HandleLensFlares. Is night or interior level. Enable lens flares. Is refresh: " + isRefreshIn);
		}

		if (lightingQualitySetting > 0) 
		{
			enableLensFlares = false;
		}

		if(!isRefreshIn)
		{
			lensFlareArray = GameObject.FindGameObjectsWithTag ("LensFlare");
		}

		if (enableLensFlares) 
		{
			for (int i = 0; i < lensFlareArray.Length; i++) 
			{
				lensFlareArray [i].SetActive (true);
			}
		}
		else 
		{
			for (int i = 0; i < lensFlareArray.Length; i++)
			{
				lensFlareArray [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Lights are on at night or indoors unless lighting quality is above 0, e.g. night at quality
	/// 1 turns them off. The first pass also sorts the tagged lights into the spot and point lists
	/// that later passes reuse.
	/// </summary>
	public void EnableArtificialLighting(bool isRefreshIn)
	{
		bool enableArtificial = false;

		//Night
		if (partOfDayCyle == (int)Enums.PartsOfDayCycle.Night || battleControlScript.isInteriorLevel) 
		{
			enableArtificial = true;
			Debug.Log ("TimeOfDayWeatherScript.EnableArtificialLighting. Is night or interior level. Enable lightings. Is refresh: " + isRefreshIn);
		} 
		else 
		{
			Debug.Log ("TimeOfDayWeatherScript.EnableArtificialLighting. Is day and exterior level. Disble lightings. Is refresh: " + isRefreshIn);
		}

		//Overide if required.
		if (lightingQualitySetting > 0) 
		{
			enableArtificial = false;
		}

		if (!isRefreshIn) 
		{
			GameObject [] artLightingArray = GameObject.FindGameObjectsWithTag ("ArtificalLighting");

			Debug.Log("TimeOfDayWeatherManager.EnableArtificialLighting. Number of lights found: " + artLightingArray.Length);

			spotLightList = new List<Light>();
			pointLightList = new List<Light>();

			for (int i = 0; i < artLightingArray.Length; i++) 
			{
				Light artLightComponent = artLightingArray [i].GetComponent <Light> ();
				// Every tagged light is switched here, but only spot and point lights are kept for
				// later refreshes.
				artLightComponent.enabled = enableArtificial;

				if (artLightComponent.type == LightType.Spot) 
				{
					spotLightList.Add (artLightComponent);
				} 
				else if(artLightComponent.type == LightType.Point)
				{
					pointLightList.Add (artLightComponent);
				}
			}

		} //end refresh

		//Control spot lights.
		for (int i = 0; i < spotLightList.Count; i++) 
		{
			spotLightList[i].enabled = enableArtificial;
		}

		//Control point lights.
		for (int i = 0; i < pointLightList.Count; i++) 
		{
			pointLightList [i].enabled = enableArtificial;
		}

		// Reapplies fog, shadow, light shaft and probe settings, so the spot list must already be
		// filled for the shadow and shaft step.
		HandleFogSettings ();
		HandleSpotLightQualitySettings ();
		HandleReflectionProbes ();
	}

	public void EnableNightParticles()
	{
		// Every object tagged NightParticles must carry a PlaygroundParticlesC component, since
		// the loop calls Emit on it directly.
		GameObject [] nightParticles = GameObject.FindGameObjectsWithTag ("NightParticles");

		Debug.Log ("TimeOfDayWeatherManager.EnableNightParticles. Number of night particles found: " + nightParticles.Length);

		for (int i = 0; i < nightParticles.Length; i++) 
		{
			ParticlePlayground.PlaygroundParticlesC particleTemp = nightParticles [i].GetComponent <ParticlePlayground.PlaygroundParticlesC> ();
			particleTemp.Emit (true);
		}
	}

	public void FindAndBakeAllReflectionProbes()
	{
		//Bake all reflection probes at the start of the level.
		bool shouldBakeReflectionProbes = true;

		if (shouldBakeReflectionProbes) 
		{
			// Searches the scene again instead of using levelReflectionProbes and asks each probe
			// to render once.
			ReflectionProbe [] reflectionProbes = FindObjectsOfType (typeof(ReflectionProbe)) as ReflectionProbe[];

			Debug.Log ("TimeOfDayWeatherManager.FindAndBakeAllReflectionProbes. Number of reflection probes found: " + reflectionProbes.Length);

			for (int i = 0; i < reflectionProbes.Length; i++) 
			{
				reflectionProbes [i].RenderProbe ();
			}
		}

		Debug.Log ("TimeOfDayWeatherManager.FindAndBakeAllReflectionProbes. Reflection probes rendered!");
	}

	/// <summary>
	/// Turns on the camera's rain objects and sets the particle count from the level capped at
	/// maxRainIntensity. For example, level 5 with a cap of 3 gives 400 * (1 + 3) = 1600 particles.
	/// </summary>
	public void FindAndConfigureRainParticlePrefab(int rainIntensityIn)
	{
		Debug.Log ("TimeOfDayWeatherScript.FindAndConfigureRainParticlePrefab. Rain intensity is: " + rainIntensity);

		//Find and switch on particle parent.
		rainParticleParent = mainCameraScript.rainParticleParent;

		rainParticleSystemScript = mainCameraScript.rainParticleScript;

		rainParticleParent.SetActive (true);
		rainParticleSystemScript.enabled = true;

		rainParticleSystemScript.emit = true;

		//Ensure there cannot be too many particles on screen.
		if (rainIntensityIn > maxRainIntensity) 
		{
			Debug.Log ("TimeOfDayWeatherScript.FindAndConfigureRainParticlePrefab. Scene rain intensity " + rainIntensityIn + " is higher than max rain intensity: " + maxRainIntensity);

			rainIntensityIn = maxRainIntensity;
		}

		rainParticleSystemScript.particleCount = rainParticlesPerRainLevelIntensity * (1 + rainIntensityIn);

		Debug.Log ("TimeOfDayWeatherManager.FindAndConfigureRainParticlePrefab. Rain intensity: " + rainIntensityIn + " particles per intensity Level: " + rainParticlesPerRainLevelIntensity + " total particles: " + (rainParticlesPerRainLevelIntensity * (1 + rainIntensity)));

		// The clip is chosen from the rainIntensity field, not the capped value, so the sound
		// follows the scene's rain level even when particles are capped.
		SetRainAudio ();
	}

	public void HandleRainGroundSplashParticles()
	{
		// No tagged splash object means no splashes and no error.
		GameObject rainGroundSplashObject = GameObject.FindGameObjectWithTag ("RainSplashObject");

		if(rainGroundSplashObject != null)
		{
			rainGroundSplashParticleScript = rainGroundSplashObject.GetComponent<RainGroundSplashParticleScript> ();
			dayRainGroundSplashParticles = rainGroundSplashParticleScript.dayRainGroundSplashParticles;
			nightRainGroundSplashParticles = rainGroundSplashParticleScript.nightRainGroundSplashParticles;

			// Only the splash set for the current part of the day is activated; the other is left
			// as it was.
			if (partOfDayCyle == (int)Enums.PartsOfDayCycle.Night) 
			{
				nightRainGroundSplashParticles.gameObject.SetActive (true);
				nightRainGroundSplashParticles.Play ();
			}
			else 
			{
				dayRainGroundSplashParticles.gameObject.SetActive (true);
				dayRainGroundSplashParticles.Play ();
			}
		}
	}

	/// <summary>
	/// Waits 0.5 s less than requested because the sequence waits 0.5 s after the thunder sound
	/// starts, so the first light change begins at waitTimeIn. The shortest wait, 15 s, keeps the
	/// first wait positive.
	/// </summary>
	IEnumerator HandleLightning(float waitTimeIn) 
	{
		Debug.Log ("TimeOfDayWeatherScript.HandleLightning. Method called");

		yield return new WaitForSeconds (waitTimeIn - 0.5f);

		hasPlayedLightning = false;

		bool playLightning = false;

		//Only show lightning if in a free roam mode or is the players turn.
		if (battleControlScript.currentCharacterScript == null || battleControlScript.isInDialogue) 
		{
			playLightning = true;
		} 
		else if (battleControlScript.currentCharacterScript.charContainer.isPlayerControlled) 
		{
			playLightning = true;
		}

		if (playLightning) 
		{
			lightningAudioSource.Play ();
			isPlayingLighting = true;

			//Rotate on X, the range of vertical light directions that look good.
			lightningLightSource.transform.eulerAngles = new Vector3 (Random.Range (45, 135), 0, 0);

			yield return new WaitForSeconds (0.5f);

			// Intensity goes to 4, 1, 0, then 4 again and back to 0, giving a double flash. Each
			// fade starts from the intensity at the moment it begins.
			StartCoroutine (HandleLightningLightLevel (lightningLightSource.intensity, 4, 0.15f));

			yield return new WaitForSeconds (0.2f);

			StartCoroutine (HandleLightningLightLevel (lightningLightSource.intensity, 1, 0.1f));

			yield return new WaitForSeconds (0.3f);

			StartCoroutine (HandleLightningLightLevel (lightningLightSource.intensity, 0, 0.1f));

			yield return new WaitForSeconds (0.3f);

			StartCoroutine (HandleLightningLightLevel (lightningLightSource.intensity, 4, 0.15f));

			yield return new WaitForSeconds (0.2f);

			StartCoroutine (HandleLightningLightLevel (lightningLightSource.intensity, 0, 0.1f));

			yield return new WaitForSeconds (0.1f);

			hasPlayedLightning = true;
			isPlayingLighting = false;
		}

		// Each run schedules the next, so once started the chain keeps repeating.
		DetermineTimeUntilNextFlash (hasPlayedLightning);
	}


	public void DetermineTimeUntilNextFlash(bool hasPlayedLightningIn)
	{
		// For example, 41 stays 41 after a played flash but becomes 20.5 after a skipped one.
		float waitTime = Random.Range (minimumTimeUntilNextLightningFlash, maximumTimeUntilNextLightningFlash); 

		if (!hasPlayedLightningIn)
		{
			waitTime = waitTime /2;
		}

		Debug.Log ("TimeOfDayWeatherScript.DetermineTimeUntilNextFlash. Method called. Time until flash: " + waitTime);

		StartCoroutine (HandleLightning (waitTime));
	}

	/// <summary>
	/// Moves the lightning intensity linearly over lightLerpTimeIn seconds, one step per frame. For
	/// example, from 0 to 4 over 0.15 s, 0.05 s in gives 1/3 and an intensity of about 1.33. The
	/// final step clamps to exactly the target.
	/// </summary>
	IEnumerator HandleLightningLightLevel(float startLightIntensityIn, float desiredLightIntensityIn, float lightLerpTimeIn)
	{
		currentLightningLightChangeTime = 0f;

		bool endWhileLoop = false;

		float lightLerpTime = lightLerpTimeIn;

		while (!endWhileLoop) 
		{
			currentLightningLightChangeTime += Time.deltaTime;

			if (currentLightningLightChangeTime >= lightLerpTime) 
			{
				currentLightningLightChangeTime = lightLerpTime;

				endWhileLoop = true;
			}

			float lightLevelPercent = currentLightningLightChangeTime / lightLerpTime;

			//Apply lighting critera.
			float requiredLightIntensity = Mathf.Lerp (startLightIntensityIn, desiredLightIntensityIn, lightLevelPercent);

			lightningLightSource.intensity = requiredLightIntensity;

			// Yields once per frame, so each step's progress comes from that frame's deltaTime.
			yield return new WaitForEndOfFrame ();
		}
	}

	public void CheckIfLightningNeedsToBeDisabled()
	{
		// Zeroes the light only while a sequence runs; a fade still in progress writes its own
		// value on its next frame.
		if (isPlayingLighting) 
		{
			lightningLightSource.intensity = 0f;
		}
	}
	public void HandleFog(bool enableFogIn)
	{
		if (enableFogIn) 
		{
			// Attach fog to the whole level.
			Vector3 mapCentrePoint = GetMapCentrePoint();
			fogParticles.transform.position = mapCentrePoint;

			Vector2 levelPhysicalSize = GetMapPhysicalSize ();

			//B) Resize the box for the main shape.
			ParticleSystem.ShapeModule shapeModule = fogParticles.shape;
			// Height from GetMapPhysicalSize is negative, so it is flipped before 3.6 is taken
			// off. For example, a 20 by 15 map gives a size of (24, -18) and a box of 20.4 by 14.4
			// by 0.25.
			shapeModule.box = new Vector3 (levelPhysicalSize.x - 3.6f, (levelPhysicalSize.y * -1) - 3.6f, 0.25f);

			fogParticles.enableEmission = true;
		} 
		else 
		{
			fogParticles.enableEmission = false;
		}
	}

	/// <summary>
	/// Adds half the physical size to the map object's position. With a negative height, a 20 by 15
	/// map centres at x + 12, y 0.4, z - 9, so the map extends toward negative z.
	/// </summary>
	public Vector3 GetMapCentrePoint()
	{
		//If left top starting point is 0 for each.
		Vector3 leftTopPoint = battleControlScript.mouseMapScript.transform.position;
		Vector2 physicalSize = GetMapPhysicalSize ();

		Vector3 mapCentrePoint = new Vector3 (leftTopPoint.x + (physicalSize.x /2), 0.4f, leftTopPoint.z + (physicalSize.y /2));
		Debug.Log ("TimeOfDayWeatherScript.GetMapCentrePoint. Method called. Map centre: " + mapCentrePoint);

		return mapCentrePoint;
	}

	public Vector2 GetMapPhysicalSize()
	{
		// Both map sizes are scaled by 1.2; the height is returned negated, and callers rely on
		// that sign.
		float levelWidth = battleControlScript.mouseMapScript.mapXSize * 1.2f; 
		float levelHeight = -1 * (battleControlScript.mouseMapScript.mapZSize * 1.2f);

		Vector2 levelPhysicalSize = new Vector2 (levelWidth, levelHeight);

		return levelPhysicalSize;
	}
		
	public void SetRainAudio()
	{
		// Level 3 plays heavy, 2 medium, and every other value (including 0, 1 and above 3) light;
		// nothing plays when rain sounds are off.
		if (battleControlScript.uiManagerScript.gameOptionsScript.playRainSFX) 
		{
			if (rainIntensity == 3) 
			{
				audioSourceRainHeavy.Play ();
			} 
			else if (rainIntensity == 2) 
			{
				audioSourceRainMedium.Play ();
			} 
			else 
			{
				audioSourceRainLight.Play ();
			}
		}
	}

	/// <summary>
	/// With rain sounds off, all four sources are muted, including lightning; with them on,
	/// lightning gets the plain effects volume without the 0.05 added at setup.
	/// </summary>
	public void UpdateAudioVolume()
	{
		if (battleControlScript.uiManagerScript.gameOptionsScript.playRainSFX) 
		{
			audioSourceRainHeavy.volume = GameOptionsScript.sfxVolume;
			audioSourceRainMedium.volume = GameOptionsScript.sfxVolume;
			audioSourceRainLight.volume = GameOptionsScript.sfxVolume;
			lightningAudioSource.volume = GameOptionsScript.sfxVolume;
		}
		else 
		{
			audioSourceRainHeavy.volume = 0f;
			audioSourceRainMedium.volume = 0f;
			audioSourceRainLight.volume = 0f;
			lightningAudioSource.volume = 0f;
		}
	}
}
