using System.Collections;
using UnityEngine;

//Muzzle effect of one firearm class (hand gun, assault rifle, light machine gun, sniper rifle), held in WeaponListObjectScript.gunEffectScriptList.
//The attacker moves the effect to the bullet spawn point before firing; the shooting sound is played by the weapon SFX script.
public class GunScript : MonoBehaviour {

	public ParticleSystem muzzleFlashParticles;
	public Light muzzleFlashLight;

	public float muzzleFlashDuration = 0.05f;

	//Called once a shot: faces the effect the way the shooter faces and plays the muzzle flash
	public void HandleFiringEffects(Quaternion rotationIn)
	{
		transform.rotation = rotationIn;

		muzzleFlashParticles.Play();

		StartCoroutine(FlashMuzzleLight());
	}

	IEnumerator FlashMuzzleLight()
	{
		muzzleFlashLight.enabled = true;

		yield return new WaitForSeconds(muzzleFlashDuration);

		muzzleFlashLight.enabled = false;
	}
}
