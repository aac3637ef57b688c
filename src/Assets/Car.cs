/*
 * Moves the object along local z each frame, looping it back to its start every 600 units while
 * the radio is off.
 */
using UnityEngine;

public class Car : MonoBehaviour {

	public float speed = 100f;
	private Vector3 move;
	private Vector3 startPos;
	private bool resetRoad;
	public bool crash;
	public GameObject white;
	public GameObject everything;
	// Use this for initialization
	void Start () {
		startPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		move = transform.localPosition;
		move.z += speed*Time.deltaTime;
		if(Radio.on){
			// When the radio comes on, the car restarts once and stops looping. After that, a
			// crash car that passes z = 0 shows white, hides everything, and clears the glasses
			// and call flags.
			if(!resetRoad){
				move.z = startPos.z;
				resetRoad = true;
			}
			if(crash){
				if(move.z > 0f){
				white.SetActive(true);
				Glasses.on = false;
				everything.SetActive(false);
				PhoneCall.call = false;
				}
			}
		}else{
			if(move.z >= startPos.z+600f){
				move.z = startPos.z;
			}
		}
		transform.localPosition = move;
	}
}
