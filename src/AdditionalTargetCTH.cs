using UnityEngine;
using UnityEngine.UI;

public class AdditionalTargetCTH : MonoBehaviour {
	public Transform mainCamera;
	public Transform parentTransform;
	public Text cthText;
	public bool isActive;
	public Vector3 reverseTextVector = new Vector3(0, 180, 0);

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(isActive == true) { //Testing out many billboarding methods - this one seems best
			parentTransform.LookAt(mainCamera.transform.position);
			// LookAt points the parent's forward axis at the camera, which leaves the text facing
			// away; rotating by up minus reverseTextVector, (0,-179,0) degrees, turns it back.
			parentTransform.Rotate(Vector3.up - reverseTextVector);
		}
	}

	public void SetActiveState(bool requestedActiveStateIn) {
		isActive = requestedActiveStateIn;
		if(isActive == true) {
			parentTransform.gameObject.SetActive(true);
		} else {
			parentTransform.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A value of 65 displays as "65%"; setting either text also shows the indicator.
	/// </summary>
	public void SetCTHText(int chanceToHitIn) {
		cthText.text = chanceToHitIn + "%";
		SetActiveState(true);
	}

	public void SetStringText(string stringTextIn) {
		cthText.text = stringTextIn;
		SetActiveState(true);
	}
}
