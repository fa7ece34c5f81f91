/*
 * Drives a scene prop that can be posed through its Animator or acted on during play. When
 * isAnimatedProp is set, Start fetches the Animator, overwriting any Inspector value, and applies
 * the starting pose flags. InteractWithProp then maps an integer code to one of the actions. The
 * animator methods rely on thisPropAnimator having been set. The two explode methods need an
 * InteractableEnvironmentObject on the same GameObject.
 */
using UnityEngine;

public class InteractablePropScript : MonoBehaviour {
	public int thisInteractablePropNumber;
	public Animator thisPropAnimator;
	public bool isAnimatedProp = true;
	public bool isCowering;
	public bool isInjured;
	public bool isAiming;

	void Start () {
		if (isAnimatedProp == true) {
			//Set the prop animator object
			thisPropAnimator = gameObject.GetComponent<Animator> ();
			if (thisPropAnimator == null) {
				Debug.LogWarning ("InteractableObjectScript.Start. Animator not found.");
			}

			if (isCowering == true) {
				Debug.LogWarning ("InteractableObjectScript.Start. Cowering.");
				// Cowering takes precedence, so a prop flagged both cowering and injured only gets
				// the cowering pose. Aiming is applied independently of both.
				SetPropToCowering ();
			} else if (isInjured == true) {
				Debug.LogWarning ("InteractableObjectScript.Start. Injured.");
				SetPropToWounded ();
			}

			if (isAiming == true) {
				SetPropToAiming ();
			}
		}
	}

	/// <summary>
	/// Codes 0 to 4 select kill, stop cowering, disable, explode and explode prop. Any other code
	/// is only logged.
	/// </summary>
	public void InteractWithProp(int interactionTypeIn) {
		//I.e. blow up or shoot through or diable
		switch (interactionTypeIn) {
		case 0:
			KillWoundedEnemy ();
			break;
		case 1:
			StopCowering ();
			break;
		case 2:
			DisableProp ();
			break;
		case 3:
			Explode ();
			break;
		case 4:
			ExplodeProp ();
			break;
		default:
			Debug.Log ("InteractablePropScript.InteractWithProp. Case " + interactionTypeIn + " not defined");
			break;
		}
	}

	public void Explode() {
		Debug.Log ("InteractablePropScript.Explode. Method called.");
		//Cause the IE to blow up the enemies
		InteractableEnvironmentObject thisIEO = gameObject.GetComponent<InteractableEnvironmentObject> ();
		thisIEO.DetonateIEO (false,false);
	}

	public void ExplodeProp() {
		Debug.Log ("InteractablePropScript.Explode. Method called.");
		//Cause the IE to blow up the enemies
		InteractableEnvironmentObject thisIEO = gameObject.GetComponent<InteractableEnvironmentObject> ();
		// This differs from Explode only in passing true as the first DetonateIEO argument.
		thisIEO.DetonateIEO (true,false);
	}
		
	public void KillWoundedEnemy() {
		thisPropAnimator.SetBool ("kill", true);
	}

	public void StopCowering() {
		thisPropAnimator.SetBool ("stopCowering", true);
	}	

	public void SetPropToWounded() {
		thisPropAnimator.SetBool ("isInjured", true);
	}

	public void SetPropToCowering() {
		thisPropAnimator.SetBool ("isCowering", true);
	}

	public void SetPropToAiming() {
		thisPropAnimator.SetBool ("isAiming", true);
	}

	public void DisableProp() {
		gameObject.SetActive (false);
	}

	public void EnableProp() {
		gameObject.SetActive (true);
	}
}
