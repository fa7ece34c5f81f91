/*
 * Holds references to separate day and night particle systems for rain splashing on the ground.
 */
using UnityEngine;

public class RainGroundSplashParticleScript : MonoBehaviour {

    public ParticleSystem dayRainGroundSplashParticles;
    public ParticleSystem nightRainGroundSplashParticles;
}
