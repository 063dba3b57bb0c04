/*
 * Adapts the view in Awake to a width/hight design ratio. It either forces the main camera's
 * aspect or stretches this object's x scale and centres it at the origin. Before that, it corrects
 * a screen orientation that disagrees with the device.
 */
using UnityEngine;

public class ConvertScreen : MonoBehaviour {

	Transform planeObject;
	public bool cameraAspect;
	public float width = 800;
	public float hight = 1280;
	private Camera planeCam;
	// Use this for initialization
	void Awake () {
		FixInitialScreenOrientation();
		if(planeCam == null) {
			planeCam = Camera.main;
		}
		if(cameraAspect) {
			planeCam.aspect = width/hight;
		} else {
			planeObject = transform;
			float spectRatio = width/hight;
			Vector3 scale = planeObject.localScale;
			// For example, a design of 800/1280 = 0.625 on a 0.5625 screen scales x by 0.9.
			scale.x = scale.x*planeCam.aspect/spectRatio;
			planeObject.localScale = scale;
			transform.position = new Vector3(0,0,0);
		}
	}
	void FixInitialScreenOrientation() {
		if (Screen.height > Screen.width && Input.deviceOrientation.ToString().ToLower().StartsWith("landscape") ||
			Screen.width > Screen.height && Input.deviceOrientation.ToString().ToLower().StartsWith("portrait")) {
			Debug.LogWarning("Fixing wrong screen orientation (" + Screen.orientation + ") to right device orientation: " + Input.deviceOrientation);

			switch (Input.deviceOrientation) {
			case DeviceOrientation.PortraitUpsideDown:
				Screen.orientation = ScreenOrientation.PortraitUpsideDown;
				break;
			case DeviceOrientation.Portrait:
				Screen.orientation = ScreenOrientation.Portrait;
				break;
			}
		}
	}
}
