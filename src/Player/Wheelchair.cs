using UnityEngine;

public class Wheelchair : MonoBehaviour {
	public static bool look;
	public GameObject HUD;
	public GameObject Controls;
	private GameObject player;
	private GameObject wheelchair;
	public Transform POV;
	private Vector3 playerPos;
	private bool rolled;
	private bool reverse;
	private bool rotateLeft;
	private bool rotateRight;
	private bool camReset;

	// Use this for initialization
	void Start () {
		// An object named Player must exist; Update and FixedUpdate use it.
		player = GameObject.Find("Player");
		wheelchair = gameObject;
	}
	
	void FixedUpdate () {
		if(Player.onChair){
			Controls.SetActive(true);
		//set player as child of wheelchair
			player.transform.parent = wheelchair.transform;
		//place player in proper position
			player.transform.position = POV.position;
			// Rotation is reset once per mount; camReset clears when the player is off the chair.
			if(!camReset){
				player.transform.rotation = Quaternion.identity;
				camReset = true;
			}
		//allow for forward movement
			if(Input.GetButton("RollRight") && Input.GetButton("RollLeft") && !Input.GetButton("RollRightBack") && !Input.GetButton("RollLeftBack")){		
				// rolled gives one push of 1000 per press of both forward buttons; holding them
				// doesn't repeat it.
				if(!rolled){
					GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*1000f);
					rolled = true;
				}
			}else{
				rolled = false;
			}
		//allow for backwards movement
			if(Input.GetButton("RollRightBack") && Input.GetButton("RollLeftBack") && !Input.GetButton("RollRight") && !Input.GetButton("RollLeft")){
				// Same latch for backward: one push per press of both back buttons.
				if(!reverse){
					GetComponent<Rigidbody>().AddRelativeForce(-Vector3.forward*1000f);
					reverse = true;
				}
			}else{
				reverse = false;
			}
		//allow for glacial slow rotating
			if(Input.GetButton("RollRight") && Input.GetButton("RollLeftBack")){
				// Opposite front and back buttons turn 1 degree per physics step.
				transform.Rotate(0f,1f,0f);
			}
			if(Input.GetButton("RollLeft") && Input.GetButton("RollRightBack")){
				transform.Rotate(0f,-1f,0f);
			}
		}else{
			camReset = false;
			Controls.SetActive(false);
		}
	}

	void Update(){
		//if you're near the wheelchair, let you know you can interact
		if(look){
			HUD.SetActive(true);
		}else{
			HUD.SetActive(false);
		}
		//allow yourself to mount the wheelchair
		float distance = Vector3.Distance(player.transform.position, transform.position);
		// Mount toggles only within 3 units; getting off also unparents the player.
		if(distance<3f){
			if(Player.onChair){
				if(Input.GetButtonDown("Mount")){
					Player.onChair = false;
					player.transform.parent = null;
				}
			}else{
				if(Input.GetButtonDown("Mount")){
					Player.onChair = true;
				}
			}
		}
	}

	void OnCollisionEnter(Collision other){
		// A hit faster than 20 units/s throws the player off and unparents them.
		if(other.relativeVelocity.magnitude > 20f){
			Player.onChair = false;
			player.transform.parent = null;
		}
	}
}
