/*
 * Eases the camera's depth-of-field aperture and fisheye warp toward targets picked by the shared
 * Glasses.on flag, and sets the sun shaft blur to match. Other scripts reach Drop by SendMessage
 * on the main camera.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class Glasses : MonoBehaviour {
	public static bool on;
	public GameObject glasses;
	public float blindness;
	public float sharpness;
	public float glassWarp;
	public float apertureSpeed = 1f;
	public float warpSpeed = 0.1f;
	public bool starter;

	private float aperture = 100f;
	private float warp = 0.03f;
	public Transform player;
	private float targetAperture = 100f;
	private float targetWarp = 0.03f;
	private float apertureDiff;
	private float warpDiff;



	// Use this for initialization
	void Start () {
		if(starter){
			aperture = 10f;
			targetAperture = 10f;
		}
	}
	
	void FixedUpdate () {
		// Both branches move a fixed fraction of the gap toward the target each step. For example,
		// warp 0.03 with target 0.13 and warpSpeed 0.1 gives 0.04. With apertureSpeed 1 the
		// aperture lands on its target at once.
		apertureDiff = aperture-targetAperture;
		warpDiff = warp-targetWarp;
		//set warp
		if(warp < targetWarp){
			warp += -warpSpeed*warpDiff;
		}else{
			warp -= warpSpeed*warpDiff;
		}
		//set aperture
		if(aperture < targetAperture){
			aperture += -apertureSpeed*apertureDiff;
		}else{
			aperture -= apertureSpeed*apertureDiff;
		}
		//set aim
		if(on){
			targetAperture = sharpness;
			targetWarp = glassWarp;
			GetComponent<SunShafts>().sunShaftBlurRadius = 1f;
		}else{
			GetComponent<SunShafts>().sunShaftBlurRadius = 2.5f;
			targetAperture = blindness;
			targetWarp = 0.03f;
		}
		//set FX
		GetComponent<DepthOfField>().aperture = aperture;
		GetComponent<Fisheye>().strengthX = warp;
		GetComponent<Fisheye>().strengthY = warp;

	}

	void Drop(){
		//drop the glasses
		on = false;
		GameObject item = Instantiate(glasses, transform.position, transform.rotation) as GameObject;
		item.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*30f);
		item.GetComponent<Rigidbody>().AddTorque(Vector3.up*30f);
	}
}
