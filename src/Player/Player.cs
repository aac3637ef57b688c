/*
 * Pushes the rigidbody player from the movement axes once the game has started and turns it from
 * RHorizontal. On the wheelchair the body is kinematic and gets no input force.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public static bool isGrounded;
	public static bool onChair;
	public float speed = 10f;
	public float cameraSpeed= 2f;
	public GameObject crawl;
	public GameObject wheel;
	public bool starter;

	private Vector3 direction;
	private Quaternion rotation;

	// Use this for initialization
	void Start () {
		if(starter){
			Game.start = true;
			Glasses.on = true;
		}
	}
	
	void FixedUpdate () {
		if(onChair){
			GetComponent<Rigidbody>().isKinematic = true;
		}else{
			GetComponent<Rigidbody>().isKinematic = false;
			if(Game.start){
				//straight movement
				Vector3 m_Input = new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
				// Normalizing keeps diagonal input from pushing harder than straight input.
				m_Input = m_Input.normalized*Time.deltaTime*speed;
				GetComponent<Rigidbody>().AddRelativeForce (m_Input);
			}
		}

		//camera movement
		if (Input.GetAxis ("RHorizontal") > 0) {
			transform.Rotate (Vector3.up * cameraSpeed * Input.GetAxis ("RHorizontal"));
		}
		if (Input.GetAxis ("RHorizontal") < 0) {
			// The two negations cancel, so both branches turn by cameraSpeed times the axis value.
			transform.Rotate (-Vector3.up * cameraSpeed * -Input.GetAxis ("RHorizontal"));
		}
	}

	void Update(){
		RaycastHit hit;
		if(Physics.Raycast(transform.position, -transform.up, out hit, 100)){
			float distance = hit.distance;
			// The flag is cleared here when the ground is more than 1 unit below. It is set only
			// on a collision with ground less than 2 units below.
			if(distance>1f){
				isGrounded = false;
			}
		}
	}

	void OnCollisionEnter(Collision other){
		// Impacts faster than 5 units per second drop the glasses and stop the player.
		if(other.relativeVelocity.magnitude > 5f){
			//drop the glasses
			Camera.main.SendMessage("Drop");
			//reset the player's velocity
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
		RaycastHit hit;
		if(Physics.Raycast(transform.position, -Vector3.up, out hit, 100)){
			float distance = hit.distance;
			if(distance < 2f){
				isGrounded = true;
			}
		}
	}

	void OnCollisionStay(){
	}
}
