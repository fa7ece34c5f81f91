/*
 * Drives the fire effects on a tile whose flames sit in a 3x3 grid of nine emitters. Callers
 * switch single flames on or off, which keeps an active counter and a per-slot flag list in step.
 * They then call ConfigureEmbersAndGlow, which switches the shared ember, glow and heat-distortion
 * effects and, for partial fires, narrows their scatter to the rows and columns that still burn.
 * The object can be destroyed on a one-second delay.
 */
using System.Collections.Generic;
using ParticlePlayground;
using UnityEngine;

public class TileFireEffectsScript : MonoBehaviour {

    public List<PlaygroundParticlesC> flameParticleList;
    public List<int> fireDuration;
    /// <summary>
    /// One flag per grid slot; indices 0-2, 3-5 and 6-8 form the three rows and 0/3/6, 1/4/7 and
    /// 2/5/8 the three columns tested in ConfigureEmbersAndGlow.
    /// </summary>
    public List<bool> emittingFlameParticleBoolList = new List<bool>();
    public int numberOfFireParticlesActive;

    public PlaygroundParticlesC emberParticles;
    public PlaygroundParticlesC flameGlowParticles;

    public ParticleSystem heatDistortionParticles;
    public Light fireLightSource;

    public AudioSource fireSoundEffects;

    // Use this for initialization
    void Awake(){
        // Rebuilt with nine false entries so every slot index used later exists whatever the
        // inspector held; flameParticleList needs at least nine entries as well.
        emittingFlameParticleBoolList = new List<bool>();
        for(int i = 0; i < 9; i++)
        {
            emittingFlameParticleBoolList.Add(false);
        }

        // Volume is copied from the global setting only when the object wakes.
        fireSoundEffects.volume = GameOptionsScript.sfxVolume;
    }

    // Update is called once per frame
    void Update () {
		
	}

    /// <summary>
    /// Callers should only enable an idle slot and only disable a burning one: the counter changes
    /// without checking the slot's flag, and ConfigureEmbersAndGlow relies on the count matching
    /// the flags.
    /// </summary>
    public void EnableFlameParticlesAtPos(int enablePosIn)
    {
        flameParticleList[enablePosIn].Emit(true);
        numberOfFireParticlesActive += 1;
        emittingFlameParticleBoolList[enablePosIn] = true;
    }

    public void DisableFlameParticlesAtPos(int disablePosIn)
    {
        flameParticleList[disablePosIn].Emit(false);
        numberOfFireParticlesActive -= 1;
        emittingFlameParticleBoolList[disablePosIn] = false;
    }

    public void ConfigureEmbersAndGlow()
    {
        // Seven or more burning flames enable the shared effects without touching their scatter
        // bounds or particle counts, which keep their last values.
        if(numberOfFireParticlesActive > 6)
        {
            EnableEmbersGlowAndDistortionParticles();

        }
        else if(numberOfFireParticlesActive == 0)
        {
            DisableEmbersGlowAndDistortionParticles();
        }
        else
        {
            // Scatter bounds start at the full grid, -1 to 1 on both axes; the x range covers
            // columns and the z range covers rows.
            int midStartPos = -1;
            int midEndPos = 1;
            int lowestRowEndVal = -1;
            int highestRowEndVal = 1;

            // An idle top row pulls the upper z bound to 0, and an idle bottom row pulls the lower
            // z bound to 0.
            if (emittingFlameParticleBoolList[0] == false && emittingFlameParticleBoolList[1] == false && emittingFlameParticleBoolList[2] == false)
            {
                midEndPos = 0;
                Debug.Log("TileFireEffectScript.SetEmbersAndGlow. Top Row flame particles aren't active");
            }

            if (emittingFlameParticleBoolList[6] == false && emittingFlameParticleBoolList[7] == false && emittingFlameParticleBoolList[8] == false)
            {
                midStartPos = 0;
                Debug.Log("TileFireEffectScript.SetEmbersAndGlow. Bottom Row flame particles aren't active");
            }

            // With the middle row also idle, a bound already moved to 0 is pushed past it, so
            // scatter covers only the one remaining outer row; the upper bound is checked first.
            if (emittingFlameParticleBoolList[3] == false && emittingFlameParticleBoolList[4] == false && emittingFlameParticleBoolList[5] == false)
            {
                if(midEndPos == 0)
                {
                    midEndPos = -1;
                }
                else if (midStartPos == 0)
                {
                    midStartPos = 1;
                }
                Debug.Log("TileFireEffectScript.SetEmbersAndGlow. Mid Row flame particles aren't active");
            }

            // The same narrowing on x: an idle left column sets the lower x bound to 0, an idle
            // right column the upper one.
            if (emittingFlameParticleBoolList[0] == false && emittingFlameParticleBoolList[3] == false && emittingFlameParticleBoolList[6] == false)
            {
                lowestRowEndVal = 0;
                Debug.Log("TileFireEffectScript.SetEmbersAndGlow. Left Column flame particles aren't active");
            }

            if (emittingFlameParticleBoolList[2] == false && emittingFlameParticleBoolList[5] == false && emittingFlameParticleBoolList[8] == false)
            {
                highestRowEndVal = 0;
                Debug.Log("TileFireEffectScript.SetEmbersAndGlow. Right Column flame particles aren't active");
            }

            // An idle centre column pushes a bound already at 0 over to the far side, leaving only
            // the opposite outer column.
            if (emittingFlameParticleBoolList[1] == false && emittingFlameParticleBoolList[4] == false && emittingFlameParticleBoolList[7] == false)
            {
                if(highestRowEndVal == 0 && lowestRowEndVal == 0)
                {
                    DisableEmbersGlowAndDistortionParticles();
                }
                else if(highestRowEndVal == 0)
                {
                    highestRowEndVal = -1;
                }
                else if (lowestRowEndVal == 0)
                {
                    lowestRowEndVal = 1;
                }
                Debug.Log("TileFireEffectScript.SetEmbersAndGlow. Right Column flame particles aren't active");
            }


            // Example with only slot 8 burning: the idle top row gives z max 0 and the idle middle
            // row moves it to -1; the idle left column gives x min 0 and the idle centre column
            // moves it to 1; so min and max are both (1, 0, -1).
            Vector3 minScatterPos = new Vector3(lowestRowEndVal, 0f, midStartPos);
            Vector3 maxScatterPos = new Vector3(highestRowEndVal, 0f, midEndPos);
            flameGlowParticles.sourceScatterMin = minScatterPos;
            flameGlowParticles.sourceScatterMax = maxScatterPos;
            emberParticles.sourceScatterMin = minScatterPos;
            emberParticles.sourceScatterMax = maxScatterPos;

            Debug.Log("TileFireEffectScript.SetEmbersAndGlow. Req min scatter: " + minScatterPos +  " required max scatter: " + maxScatterPos + 
                                                            " Glow min scatter: " + flameGlowParticles.sourceScatterMin + 
                                                            " Glow Max Scatter " + flameGlowParticles.sourceScatterMax);

            // Particle counts scale with the number of burning flames; for example, three flames
            // give 12 glow and 15 ember particles.
            flameGlowParticles.particleCount = 4 * numberOfFireParticlesActive;
            emberParticles.particleCount = 5 * numberOfFireParticlesActive;

            EnableEmbersGlowAndDistortionParticles();
        }  
    }

    public void EnableEmbersGlowAndDistortionParticles()
    {
        emberParticles.Emit(true);
        flameGlowParticles.Emit(true);
        heatDistortionParticles.enableEmission = true;
    }

    public void DisableEmbersGlowAndDistortionParticles()
    {
        emberParticles.Emit(false);
        flameGlowParticles.Emit(false);
        heatDistortionParticles.enableEmission = false;
    }

    /// <summary>
    /// Invoke finds its target by string name, so renaming DestroyParticleObject breaks the delayed
    /// destroy.
    /// </summary>
    public void InvokeDestroyParticles()
    {
        Invoke("DestroyParticleObject", 1f);
    }

    public void DestroyParticleObject()
    {
        Destroy(this.gameObject);
    }
}
