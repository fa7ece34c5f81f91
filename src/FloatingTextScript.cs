/*
 * Keeps a text label turned toward the camera and destroys its object 3.5 seconds after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingTextScript : MonoBehaviour {

	public Transform mainCamera;
	public Transform cameraFaceObject;
	public Text displayText;
	public Vector3 reverseTextVector = new Vector3(0,180,0);
	
	private float destroyTime;
	private float creationTime;
	
	// Use this for initialization
	void Start () {		
		creationTime = Time.time;
		destroyTime = creationTime + 3.5f;
	}
	
	// Update is called once per frame
	void Update () {
        cameraFaceObject.LookAt(mainCamera.position);
        // LookAt resets the rotation each frame, so the added turn of (0, -179, 0) degrees does
        // not build up.
        cameraFaceObject.Rotate(Vector3.up - reverseTextVector);
		
		if (Time.time > destroyTime) {
		
			Destroy(gameObject);		
			}	
		}
}
