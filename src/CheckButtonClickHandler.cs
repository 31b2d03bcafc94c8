/*
 * Handles clicks on six location collect buttons seen through the collection camera. A left press
 * over a button records its name, and a left release over that same button hides it and stores 2
 * under that location's collection key in PlayerPrefs. A release over any other object, or over
 * nothing, clears the pending press. Update depends on Start having found the camera by its object
 * name.
 */
using UnityEngine;

public class CheckButtonClickHandler : MonoBehaviour {

	/// <summary>
	/// The hit and ray fields are reused by the press check and the release check on every frame.
	/// </summary>
	RaycastHit hit;
	Ray ray;
	Camera mcam;
	/// <summary>
	/// Stays true from a press on a collect button until the next release, so a second press cannot
	/// overwrite the stored name in between.
	/// </summary>
	bool mbIsButtonPressed = false;
	bool mbCompleteButtonPressed = false;

	/// <summary>
	/// Holds the button name recorded on press; the release only collects if it hits an object with
	/// this same name.
	/// </summary>
	string sPressedObjectName;


	void Start () {
		// GameObject.Find returns null when no active object has this name, and the .transform
		// access then throws, so the camera clone must exist before this Start runs.
		mcam = GameObject.Find ("CollectionCam2(Clone)").transform.GetComponent<Camera> ();
	}

	void Update(){
	
		#region LEFT MOUSE BUTTION DOWN

		// A press only registers a button name; the collection happens on release, and only if the
		// release hits the same button.
		if (Input.GetMouseButtonDown (0) && mbIsButtonPressed == false) {
			ray = mcam.ScreenPointToRay (Input.mousePosition);
			// Ray length is 100 units from the collection camera.
			if (Physics.Raycast (ray, out hit, 100)) {
				// Each name is tested with its own if, but an object has one name, so at most one
				// test matches per hit.
				if (hit.transform.name == "PondCollect") {
					
					sPressedObjectName = "PondCollect";
					mbIsButtonPressed = true;
				}
				if (hit.transform.name == "LakeCollect") {

					sPressedObjectName = "LakeCollect";
					mbIsButtonPressed = true;
				}
				if (hit.transform.name == "RiverCollect") {
					sPressedObjectName = "RiverCollect";
					mbIsButtonPressed = true;
				}
				if (hit.transform.name == "BeachCollect") {
					sPressedObjectName = "BeachCollect";
					mbIsButtonPressed = true;
				}
				if (hit.transform.name == "SeaCollect") {
					sPressedObjectName = "SeaCollect";
					mbIsButtonPressed = true;
				}
				if (hit.transform.name == "DeepSeaCollect") {
					sPressedObjectName = "DeepSeaCollect";
					mbIsButtonPressed = true;
				}
			}
		}
		#endregion

		#region LEFT MOUSE BUTTION UP
		// Runs only after a press that was registered; a release with no registered press is
		// ignored.
		if (Input.GetMouseButtonUp (0) && mbIsButtonPressed == true) {
			
			ray = mcam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100)) {
				if (hit.transform.name == "PondCollect" && sPressedObjectName == "PondCollect") {
					
					mbIsButtonPressed = false;
					// The button is deactivated, so later raycasts no longer hit it and it cannot
					// be collected twice in this scene.
					hit.transform.gameObject.SetActive (false);				
					// Value 2 marks this location's collection as done; the key names differ in
					// places, such as BeachdCollection and DeepCollection, and must match the keys
					// read in CollectionGui3dTextManager.
					PlayerPrefs.SetInt ("PondCollection", 2);
				} else if (hit.transform.name == "BeachCollect" && sPressedObjectName == "BeachCollect") {
					mbIsButtonPressed = false;
					hit.transform.gameObject.SetActive (false);	
					PlayerPrefs.SetInt ("BeachdCollection", 2);
				} else if (hit.transform.name == "LakeCollect" && sPressedObjectName == "LakeCollect") {
					mbIsButtonPressed = false;
					hit.transform.gameObject.SetActive (false);	
					PlayerPrefs.SetInt ("LakeCollection", 2);
				} else if (hit.transform.name == "RiverCollect" && sPressedObjectName == "RiverCollect") {
					mbIsButtonPressed = false;
					hit.transform.gameObject.SetActive (false);	
					PlayerPrefs.SetInt ("RiverCollection", 2);
				}else if (hit.transform.name == "SeaCollect" && sPressedObjectName == "SeaCollect") {
					mbIsButtonPressed = false;
					hit.transform.gameObject.SetActive (false);	
					PlayerPrefs.SetInt("SeaCollection", 2);
				}else if (hit.transform.name == "DeepSeaCollect" && sPressedObjectName == "DeepSeaCollect") {
					mbIsButtonPressed = false;
					hit.transform.gameObject.SetActive (false);	
					PlayerPrefs.SetInt ("DeepCollection", 2);
				}
				else{
					// For example, pressing on PondCollect and releasing on LakeCollect fails
					// every name pair and lands here, cancelling the press so the next one
					// registers afresh.
					sPressedObjectName = null;
					mbIsButtonPressed = false;
				}
			} else {
				sPressedObjectName = null;
				mbIsButtonPressed = false;
			}
		}
		#endregion
	}


}
