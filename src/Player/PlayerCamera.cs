/*
 * After the game starts, casts a ray forward each frame and sets the static look flags of the
 * glasses, wheelchair, radio and phone scripts from the tag it hits. Glasses stretch the reach
 * from 5 to 20 units. It also pitches the view and runs a shoulder bob counter.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour {
	public float accel = 1f;
	public float maxSpeed = 4f;
	public float maxLookUp = 270f;
	public float maxLookDown = 80f;
	public float shoulderBop = 0.5f;
	private float blindDistance = 5f;
	private float glassesDistance = 20f;

	private float distance;
	private Quaternion move;
	private float shoulders;
	private bool step;

	// Use this for initialization
	void Start () {
		distance = blindDistance;
	}

	void OnDrawGizmosSelected(){
		//visualise the player camera's view
		Gizmos.color = Color.cyan;
		Vector3 direction = transform.TransformDirection(Vector3.forward)*distance;
		Gizmos.DrawRay(transform.position, direction);
	}
	
	// Update is called once per frame
	void Update () {
		//set distance
		if(Glasses.on){
			distance = glassesDistance;
		}else{
			distance = blindDistance;
		}
		if(Game.start){
			RaycastHit hit;
			Vector3 direction = transform.TransformDirection(Vector3.forward)*distance;
			// A hit raises only the flag that matches its tag and clears the others; a miss clears
			// all four.
			if(Physics.Raycast (transform.position, direction, out hit, distance)){
				if (hit.transform.tag == "Glasses") {
					PickUpGlasses.look = true;
				}else{
					PickUpGlasses.look = false;
				}
				if (hit.transform.tag == "Wheelchair") {
					Wheelchair.look = true;
				}else{
					Wheelchair.look = false;
				}
				if (hit.transform.tag == "Radio") {
					TurnOnRadio.look = true;
				}else{
					TurnOnRadio.look = false;	
				}
				if (hit.transform.tag == "Phone") {
					PhoneCall.look = true;
				}else{
					PhoneCall.look = false;	
				}
			}else{
				PickUpGlasses.look = Wheelchair.look = TurnOnRadio.look = PhoneCall.look = false;
			}
		}


		//adjust camera
		if (Input.GetAxis ("RVertical") > 0) {
			// Pitch is bounded by the x component of the local rotation quaternion, not by an
			// angle: positive input stops at 0.99 and negative input at 0.1.
			if(transform.localRotation.x < 0.99f){
				transform.Rotate (Vector3.right * accel * Input.GetAxis ("RVertical"));
			}
		}
		if (Input.GetAxis ("RVertical") < 0) {
			if(transform.localRotation.x > 0.1f){
				transform.Rotate (-Vector3.right * accel * -Input.GetAxis ("RVertical"));
			}
		}
		if(Input.GetButtonDown("Reset")){
			transform.localEulerAngles = new Vector3(90f, transform.localEulerAngles.y, transform.localEulerAngles.z);
		}

		//walking motion
		if(Input.GetAxis ("Vertical") != 0){
			// With a bop of 0.5 the counter climbs from 0 through 0.5 up to 2.5, then cycles 2.0,
			// 1.5, 2.0, 2.5 while Vertical is held.
			if(step && shoulders>2f){
				step = false;
			}
			if(!step && shoulders<2f){
				step = true;
			}
			if(step){
				shoulders += shoulderBop;
			}else{
				shoulders -= shoulderBop;
			}
		}else{
			// Releasing Vertical zeroes shoulderBop too, so the counter then stays at 0 while
			// walking.
			shoulderBop = 0f;
			shoulders = 0f;
		}
	}
}
